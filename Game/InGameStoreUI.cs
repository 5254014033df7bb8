using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Base of the in-game stores: a scrolling list of item rows, a buy confirmation and a
/// not-affordable screen.
/// </summary>
public class InGameStoreUI : MonoBehaviour {
    public LocalPlayerProxy PlayerProxy;
    public GameObject TrackStoreItemPrefab;
    public Transform Scroller;
    public Color BackgroundColor = Color.white;
    public GameObject BuyConfirmation;
    public TextMeshProUGUI ConfirmationText;
    public GameObject NotAffordableObject;

    protected List<GameObject> m_items = new List<GameObject>();

    protected void OnEnable() {
        if (!PlayerProxy) {
            PlayerProxy = FindObjectOfType<LocalPlayerProxy>();
        }

        BuyConfirmation.SetActive(false);
        NotAffordableObject.SetActive(false);
    }

    /// <summary>
    /// Hides both dialogs; the store opens the one that fits.
    /// </summary>
    public virtual void ProcessClick() {
        BuyConfirmation.SetActive(false);
        NotAffordableObject.SetActive(false);
    }

    protected void ClearItems() {
        foreach (GameObject item in m_items) {
            Destroy(item);
        }
        m_items.Clear();
    }

    /// <summary>
    /// Puts the list back at its start.
    /// </summary>
    protected void SetupWhitespacesBookmarksAndPosition() {
        Scroller.localPosition = Vector3.zero;
    }
}
