/*
 * Shows an ad for one random item the local player does not own yet: a vehicle, a track or a paint
 * color. CanDisplayAd arms it. When armed, TryDisplayAd runs after an even, nonzero number of
 * matches: it gathers the unowned items, fills the ad with one and reveals it, and filling the ad
 * disarms it. GoToStore then opens the matching store screen and selects the advertised item
 * there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;
using System.Collections.Generic;

public class KrystalKartItemAd : MonoBehaviour
{
    public static KrystalKartItemAd Instance;

    public LocalPlayerProxy PlayerProxy;
    public ColorPurchase PurchaseColors;

    public Image AdImage;

    public TextMeshProUGUI GoofyAdText;
    public TextMeshProUGUI ProductText;

    public List<VehicleDesc> UnownedVehicles;
    public List<TrackDesc> UnownedTracks;
    public List<ColorPurchase.ColorPurchaseSettings> UnownedColors;

    public ObjectStateManager StateMan;

    public GameObject AdObject;
    public GameObject VehicleAndColorAdStore;
    public GameObject TrackAdStore;
    GameObject m_storeToGoTo;

    VehicleDesc m_currentVehicleDescAd;
    TrackDesc m_currentTrackDescAd;
    ColorPurchase.ColorPurchaseSettings m_currentColorAd;

    bool m_canDisplayAd = false;

    private void Awake()
    {
        Instance = this;
        this.AdObject.SetActive(false);
    }

    public void TryDisplayAd()
    {
        // One ad per arming: each of the three ad builders clears this flag, so CanDisplayAd must
        // run again before the next ad.
        if (!m_canDisplayAd)
        {
            return;
        }

        if (PlayerProxy.LocalPlayerProfile.MatchesPlayed == 0)
        {
            return;
        }

        // Only even counts show an ad: after 2, 4 or 6 matches it runs, after 3 it does not, and 0
        // was rejected above.
        if (PlayerProxy.LocalPlayerProfile.MatchesPlayed % 2 == 0)
        {
            PopulateUnownedItems();
        }
    }

    public void PopulateUnownedItems()
    {
        UnownedVehicles = PlayerProxy.PackResManager.GetAllUnownedAdVehicles();
        UnownedTracks = PlayerProxy.PackResManager.GetAllUnownedAdTracks();
        UnownedColors = PurchaseColors.GetAllUnownedColors();

        // With nothing left to sell, the ad stays hidden, and because no builder ran, it also
        // stays armed for the next call.
        if (UnownedVehicles.Count > 0 || UnownedTracks.Count > 0 || UnownedColors.Count > 0)
        {
            // The new ad replaces one that may not have been clicked, so its item is forgotten.
            m_currentVehicleDescAd = null;
            m_currentTrackDescAd = null;
            m_currentColorAd = null;
            RandomPickItemAd();
            AdObject.SetActive(true);
        }
    }

    public void RandomPickItemAd()
    {
        // The int overload of Random.Range excludes its upper bound, so this draws 0, 1 or 2. A
        // draw whose category is empty falls through to a fresh draw; with only colors unowned,
        // draws of 0 or 1 retry until a 2 comes up.
        int randPick = Random.Range(0, 3);
        if (randPick == 0 && UnownedVehicles.Count > 0)
        {
            CreateVehicleAd();
        }
        else if (randPick == 1 && UnownedTracks.Count > 0)
        {
            CreateTrackAd();
        }
        else if (randPick == 2 && UnownedColors.Count > 0)
        {
            CreateColorAd();
        }
        else
        {
            /// If all becomes 0, kill the loop
            if (UnownedVehicles.Count == 0 && UnownedTracks.Count == 0 && UnownedColors.Count == 0)
            {
                // This exit is reached only when every list is empty, which the count check in
                // PopulateUnownedItems rules out for calls made from there.
                return;
            }
            else
            {
                RandomPickItemAd();
            }

        }
    }

    public void CreateVehicleAd()
    {
        int rnd = Random.Range(0, UnownedVehicles.Count);

        m_currentVehicleDescAd = UnownedVehicles[rnd];
        AdImage.sprite = m_currentVehicleDescAd.Thumbnail;
        AdImage.color = Color.white;
        ProductText.text = m_currentVehicleDescAd.Name;
        GoofyAdText.text = "Check out this vehicle!";

        m_storeToGoTo = VehicleAndColorAdStore;
        m_canDisplayAd = false;
    }

    public void CreateTrackAd()
    {
        int rnd = Random.Range(0, UnownedTracks.Count);

        m_currentTrackDescAd = UnownedTracks[rnd];
        AdImage.sprite = m_currentTrackDescAd.Thumbnail;
        AdImage.color = Color.white;
        ProductText.text = m_currentTrackDescAd.DisplayName;
        GoofyAdText.text = "Check out this track!";

        m_storeToGoTo = TrackAdStore;
        m_canDisplayAd = false;
    }

    public void CreateColorAd()
    {
        int rnd = Random.Range(0, UnownedColors.Count);

        m_currentColorAd = UnownedColors[rnd];
        // Both sprite and tint come from the Image on the color's object, so a color ad shows in
        // that color rather than white.
        AdImage.sprite = m_currentColorAd.ColorObject.GetComponent<Image>().sprite;
        AdImage.color = m_currentColorAd.ColorObject.GetComponent<Image>().color;
        ProductText.text = m_currentColorAd.ColorID;
        GoofyAdText.text = "Check out this paint job for your vehicle!";

        m_storeToGoTo = VehicleAndColorAdStore;
        m_canDisplayAd = false;
    }

    public void GoToStore()
    {
        // The screen switches first. Then at most one advertised item is selected, since
        // PopulateUnownedItems clears all three before a single builder sets its own.
        StateMan.GotoStateObject(m_storeToGoTo);
        
        if (m_currentVehicleDescAd)
        {
            VehicleAndColorAdStore.GetComponent<VehicleStoreUI>().BuySelectVehicle(m_currentVehicleDescAd);
        }
        else if (m_currentTrackDescAd)
        {
            TrackAdStore.GetComponent<TrackStoreUI>().SelectTrack(m_currentTrackDescAd);
        }
        else if (m_currentColorAd != null && m_currentColorAd.ColorObject)
        {
            PurchaseColors.TryToBuyColor(m_currentColorAd.ColorObject);
        }

        // With these cleared, a later click with no new ad only opens the store screen.
        m_currentVehicleDescAd = null;
        m_currentTrackDescAd = null;
        m_currentColorAd = null;
    }

    public void CanDisplayAd()
    {
        // Arms the next TryDisplayAd call; it stays armed until an ad is actually built.
        m_canDisplayAd = true;
    }
}
