using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists tracks that are shown in the store or already owned. Ownership is read from PlayerPrefs
/// under the track's ID, with the value "Owned".
/// </summary>
public class TrackStoreUI : InGameStoreUI {
    public Image BuyProductImage;
    public Sprite BackgroundPanel;

    public enum TrackVote {
        Neutral,
        Upvote,
        Downvote,
    }

    TrackDesc m_descTryingToProcess;

    TrackDesc m_trackTryingToBuy;

    protected void OnEnable() {
        base.OnEnable();

        RefreshTrackStore();
    }

    void AddTrackToStore(TrackDesc desc) {
        GameObject obj = Instantiate(TrackStoreItemPrefab, Scroller);
        // Force unit scale and zero offset regardless of the prefab's stored transform.
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);

        StoreItemUI itemUI = obj.GetComponent<StoreItemUI>();
        itemUI.Thumbnail.sprite = desc.Thumbnail;
        itemUI.NameText.text = desc.DisplayName;
        itemUI.BuyText.text = desc.Cost.ToString("F0");
        itemUI.SelectButton.onClick.AddListener(() => SelectTrack(desc));
        // Both buttons go through SelectTrack, which checks ownership before any purchase.
        itemUI.BuyButton.onClick.AddListener(() => SelectTrack(desc));

        itemUI.VehicleStatsObject.SetActive(false);
        itemUI.ThumbnailColor.enabled = false;

        itemUI.BackgroundPanel.sprite = BackgroundPanel;
        itemUI.BackgroundPanel.color = BackgroundColor;

        itemUI.SelectButton.interactable = false; // until fetch OK

        string boughtInfo = PlayerPrefs.GetString(desc.ID);

        // Owned tracks move to the top with the buy button hidden; unowned ones go to the end.
        if (boughtInfo != "Owned") {
            obj.transform.SetAsLastSibling();
            itemUI.BuyButton.gameObject.SetActive(true);
        } else {
            obj.transform.SetAsFirstSibling();
            itemUI.BuyButton.gameObject.SetActive(false);
        }

        m_items.Add(obj);
    }

    public void SelectTrack(TrackDesc desc) {
        // 1. Set top-item
        m_descTryingToProcess = desc;

        // 2. if iOS, check iCloud to begin with, else simulate as if returning true
        string boughtInfo = PlayerPrefs.GetString(desc.ID);
        // An owned track triggers nothing further here. Off iOS the purchase flow starts at once;
        // on iOS the check reports back to this GameObject by name, to a method called Callback.
        if (boughtInfo != "Owned") {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                // Not owned, if not iOS:
                ProcessClick();
                return;
            }

            // always verify for the iOS user, even if not owned. He then can syncAvailable, and it will be synced and owned       
            iOSICloudPermission.VerifyPermission(gameObject.name, "Callback");
        }
    }

    /// <summary>
    /// Receives the iOS iCloud answer that SelectTrack asked for, then goes on with the purchase.
    /// </summary>
    public void Callback(string result) {
        ProcessClick();
    }

    /// <summary>
    /// Needs SelectTrack to have run first. Equal funds are enough: 500 currency against a cost of
    /// 500 opens the confirmation.
    /// </summary>
    public override void ProcessClick() {
        base.ProcessClick();

        // if buy enough:
        if (PlayerProxy.LocalPlayerProfile.Currency >= m_descTryingToProcess.Cost) {
            BuyConfirmation.SetActive(true);

            // Kept separately so ConfirmBuy charges for the track the dialog was opened for.
            m_trackTryingToBuy = m_descTryingToProcess;

            BuyProductImage.sprite = m_trackTryingToBuy.Thumbnail;

            ConfirmationText.text = "Buy Track for " + m_descTryingToProcess.Cost + " Krystals";
        } else {
            // not enough, show screen ot that
            NotAffordableObject.SetActive(true);
        }
    }

    /// <summary>
    /// Affordability is checked only in ProcessClick. Deducts the cost, records ownership, then
    /// rebuilds the list.
    /// </summary>
    public void ConfirmBuy() {
        PlayerProxy.LocalPlayerProfile.Currency -= m_trackTryingToBuy.Cost;
        PlayerProxy.LocalPlayerProfile.AddNewTrackDescToOwned(m_trackTryingToBuy);
        Debug.Log("You bought: " + m_trackTryingToBuy.DisplayName);

        RefreshTrackStore();
    }

    /// <summary>
    /// No currency is deducted and the list is not rebuilt.
    /// </summary>
    public void AddTrackToOwnedForFree(TrackDesc freeTrack) {
        PlayerProxy.LocalPlayerProfile.AddNewTrackDescToOwned(freeTrack);
        Debug.Log("[TrackStoreUI] You got: " + freeTrack.DisplayName);
    }

    void RefreshTrackStore() {
        ClearItems();

        foreach (var t in PlayerProxy.PackResManager.Tracks) {
            if (t.ShowInStore || PlayerPrefs.GetString(t.ID) == "Owned") {
                // if it's a core-track or if it's bought by user, show:
                if (Application.CanStreamedLevelBeLoaded(t.SceneName)) {
                    AddTrackToStore(t);
                }
            }
        }

        SetupWhitespacesBookmarksAndPosition();
    }

    void OnDisable() {
        ClearItems();
    }
}
