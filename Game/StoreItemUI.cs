/*
 * Holds the widget references of one store entry, so code that spawns it can fill its text,
 * images, buttons and stats directly.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StoreItemUI : MonoBehaviour {

    public TextMeshProUGUI NameText;
    public TextMeshProUGUI BuyText;
    public Image BackgroundPanel;
    public Image Thumbnail;
    public Image ThumbnailColor;
    public Button BuyButton;
    public Button SelectButton;
    public RectTransform SpeedStats;
    public RectTransform GripStats;
    public RectTransform ControlStats;
    public GameObject VehicleStatsObject;

}
