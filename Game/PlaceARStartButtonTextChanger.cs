/*
 * On enable, labels the start button Start tutorial while TutorialProgress is 0, which also covers
 * an unsaved key; otherwise it shows the game mode's confirm text.
 */
using UnityEngine;
using TMPro;

public class PlaceARStartButtonTextChanger : MonoBehaviour
{
    public GameModeSelector GameMode;
    public TextMeshProUGUI TextToChange;

    private void OnEnable()
    {
        bool isTutorialEnabled = PlayerPrefs.GetInt("TutorialProgress") == 0;

        if (isTutorialEnabled)
        {
            TextToChange.text = "Start tutorial";
        }
        else
        {
            TextToChange.text = GameMode.CurrentConfirmText;
        }
    }
}
