/*
 * Exercises the menu store flow: track and vehicle stores selling items for Krystals, the pack
 * resource manager's lookups and unowned lists, buying a colour through a pick button, and the
 * item ad that picks an unowned vehicle, colour or track. Ownership is staged through PlayerPrefs
 * keyed by item ID with the value "Owned", or an empty value to make an item unowned again. Each
 * test builds its objects with Make, MakePlayer or MenuScene.Build, drives public methods, then
 * checks currency, active objects and texts.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest
{
    /// <summary>
    /// Flattens each StoreItemUI row under the scroller into "name price" while its buy button is
    /// active, or "name owned" once it is hidden, so one array comparison checks both listing order
    /// and ownership; an unowned Canyon Run row with buy text 500 gives "Canyon Run 500".
    /// </summary>
    static string[] Rows(TrackStoreUI store)
    {
        return store.Scroller.GetComponentsInChildren<StoreItemUI>()
            .Select(r => r.NameText.text + (r.BuyButton.gameObject.activeSelf ? " " + r.BuyText.text : " owned")).ToArray();
    }

    static VehicleStoreUI MakeVehicleStore(GameObject parent)
    {
        // The store object starts inactive so every field below is assigned before Unity runs
        // Awake or OnEnable on it; callers activate it directly or through its parent.
        GameObject storeObject = Make("VehicleStore", parent, false);
        VehicleStoreUI store = storeObject.AddComponent<VehicleStoreUI>();
        store.BuyConfirmation = Make("BuyConfirmation", storeObject);
        store.ConfirmationText = Make("Text", store.BuyConfirmation).AddComponent<TextMeshProUGUI>();
        store.NotAffordableObject = Make("NotAffordable", storeObject);
        return store;
    }

    [Fact]
    public void TrackStoreListsSellsAndRecordsTracks()
    {
        MenuScene scene = MenuScene.Build();
        // 600 covers Canyon's 500 but not Glacier's 1000, and leaves exactly 100 after the
        // purchase asserted below.
        scene.Profile.Currency = 600;
        scene.StoreButton.onClick.Invoke();
        Assert.Equal(new[] { "Canyon Run 500", "Desert Dash 0", "Glacier Loop 1000" }, Rows(scene.Store));

        TrackDesc canyon = scene.PlayerProxy.PackResManager.GetTrackDescByName("Canyon");
        scene.Store.SelectTrack(canyon);
        Assert.True(scene.Store.BuyConfirmation.activeSelf);
        Assert.Equal("Buy Track for 500 Krystals", scene.Store.ConfirmationText.text);
        scene.Store.ConfirmBuy();
        // One frame is advanced before the currency, PlayerPrefs and list checks, so they include
        // anything the store updates on the next frame.
        Run(1);
        Assert.Equal(100, scene.Profile.Currency);
        // The purchase is recorded under the track's ID with the value "Owned", the same key and
        // value the other tests write directly.
        Assert.Equal("Owned", PlayerPrefs.GetString(canyon.ID));
        Assert.Equal(new[] { "Canyon Run owned", "Desert Dash 0", "Glacier Loop 1000" }, Rows(scene.Store));

        // With 100 left against Glacier's 1000, selecting it shows the not-affordable panel and
        // leaves the buy confirmation hidden.
        scene.Store.SelectTrack(scene.PlayerProxy.PackResManager.GetTrackDescByName("Glacier"));
        Assert.True(scene.Store.NotAffordableObject.activeSelf);
        Assert.False(scene.Store.BuyConfirmation.activeSelf);
    }

    [Fact]
    public void AFreeHiddenTrackJoinsTheListAndIOSAsksICloudFirst()
    {
        MenuScene scene = MenuScene.Build();
        // Lagoon was not among the three listed rows in the previous test, so granting it for free
        // must add it to the list as owned, and the currency check confirms the grant cost
        // nothing.
        scene.Store.AddTrackToOwnedForFree(scene.PlayerProxy.PackResManager.GetTrackDescByName("Lagoon"));
        scene.StoreButton.onClick.Invoke();
        Assert.Contains("Lagoon Drift owned", Rows(scene.Store));
        Assert.Equal(0, scene.Profile.Currency);

        // On the iPhone platform, selecting the free Desert track is still expected to open the
        // buy confirmation.
        EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
        scene.Store.SelectTrack(scene.PlayerProxy.PackResManager.GetTrackDescByName("Desert"));
        Assert.True(scene.Store.BuyConfirmation.activeSelf);
    }

    [Fact]
    public void PackResourceManagerFindsShippedItemsAndWhatIsUnowned()
    {
        LocalPlayerProxy player = MakePlayer();
        PackResourceManager packs = player.PackResManager;
        string racer = packs.GetVehicleIDByName("Racer");
        Assert.Equal("Racer", packs.GetVehicleDescByID(racer).Name);
        Assert.Equal("Canyon", packs.GetTrackNameByID(packs.GetTrackDescByName("Canyon").ID));
        // Every lookup returns null for an unknown ID or name rather than throwing.
        Assert.Null(packs.GetVehicleDescByID("none"));
        Assert.Null(packs.GetVehicleIDByName("none"));
        Assert.Null(packs.GetTrackNameByID("none"));
        Assert.Null(packs.GetTrackDescByID("none"));
        Assert.Null(packs.GetTrackDescByName("none"));

        // Racer is marked owned through PlayerPrefs and Canyon through the profile, so both routes
        // must count when the unowned lists are built.
        PlayerPrefs.SetString(racer, "Owned");
        player.LocalPlayerProfile.AddNewTrackDescToOwned(packs.GetTrackDescByName("Canyon"));
        // The unowned lists keep the shipped order, and the ad variants are narrower subsets:
        // Monster out of Buggy and Monster, and Glacier out of the three unowned tracks.
        Assert.Equal(new[] { "Buggy", "Monster" }, packs.GetAllUnownedVehicles().Select(v => v.Name));
        Assert.Equal(new[] { "Monster" }, packs.GetAllUnownedAdVehicles().Select(v => v.Name));
        Assert.Equal(new[] { "Desert", "Glacier", "Lagoon" }, packs.GetAllUnownedTracks().Select(t => t.SceneName));
        Assert.Equal(new[] { "Glacier" }, packs.GetAllUnownedAdTracks().Select(t => t.SceneName));

        packs.SetRandomVehicleDescToPlayerProfile();
        Assert.Contains(player.LocalPlayerProfile.CurrentSelectedSkinID, packs.Vehicles.Select(v => v.ID));
    }

    [Fact]
    public void ColorPickButtonBuysAColourThenAppliesIt()
    {
        // The root stays inactive until every component is wired; it is then activated and one
        // frame is run before the checks.
        GameObject root = Make("Garage", active: false);
        LocalPlayerProxy player = MakePlayer(root);
        player.LocalVehicle = Make("Vehicle", root);
        Renderer body = player.LocalVehicle.AddComponent<MeshRenderer>();
        player.LocalVehicle.AddComponent<VehicleSkinSwapper>();
        ColorPurchase purchase = root.AddComponent<ColorPurchase>();
        purchase.PlayerProxy = player;
        GameObject red = Make("Red", root);
        red.AddComponent<Image>().color = new Color(1, 0, 0);
        ColorPickButton button = red.AddComponent<ColorPickButton>();
        purchase.Colors.Add(new ColorPurchase.ColorPurchaseSettings { ColorID = "Red", ColorObject = red, Cost = 100 });
        root.SetActive(true);
        Run(1);
        PlayerProfile profile = player.LocalPlayerProfile;

        // One Krystal short of the cost of 100: nothing is bought, the currency stays at 99, and
        // exactly one message is logged.
        profile.Currency = 99;
        button.SelectVehicleColor();
        Assert.False(purchase.IsColorOwned(red));
        Assert.Equal(99, profile.Currency);
        Assert.Equal(1, Logged("Not enough Krystals for Red"));

        profile.Currency = 100;
        // At exactly 100 the first press only buys the colour, dropping currency to 0 while the
        // body stays white; the second press is what applies red to the profile and the material.
        button.SelectVehicleColor();
        Assert.True(purchase.IsColorOwned(red));
        Assert.Equal(0, profile.Currency);
        Assert.True(body.material.color == Color.white);

        button.SelectVehicleColor();
        Assert.True(profile.CurrentSelectedSkinColor == new Color(1, 0, 0));
        Assert.True(body.material.color == new Color(1, 0, 0));
    }

    [Fact]
    public void ItemAdShowsAnUnownedItemOnEvenMatchCountsAndOpensItsStore()
    {
        MenuScene scene = MenuScene.Build();
        PackResourceManager packs = scene.PlayerProxy.PackResManager;
        VehicleStoreUI vehicles = MakeVehicleStore(scene.States.gameObject);
        GameObject vehicleStore = vehicles.gameObject;

        GameObject adRoot = Make("Ad", active: false);
        KrystalKartItemAd ad = adRoot.AddComponent<KrystalKartItemAd>();
        ad.PlayerProxy = scene.PlayerProxy;
        ad.StateMan = scene.States;
        ad.VehicleAndColorAdStore = vehicleStore;
        ad.TrackAdStore = scene.TrackStore;
        ad.AdObject = Make("Banner", adRoot);
        ad.AdImage = ad.AdObject.AddComponent<Image>();
        ad.GoofyAdText = Make("Slogan", ad.AdObject).AddComponent<TextMeshProUGUI>();
        ad.ProductText = Make("Product", ad.AdObject).AddComponent<TextMeshProUGUI>();
        ad.PurchaseColors = adRoot.AddComponent<ColorPurchase>();
        ad.PurchaseColors.PlayerProxy = scene.PlayerProxy;
        GameObject red = Make("Red", adRoot);
        red.AddComponent<Image>().color = new Color(1, 0, 0);
        ad.PurchaseColors.Colors.Add(new ColorPurchase.ColorPurchaseSettings { ColorID = "Red", ColorObject = red, Cost = 50 });
        adRoot.SetActive(true);
        Assert.False(ad.AdObject.activeSelf);
        // Marks every vehicle, track and the Red colour as owned, so at first there is nothing for
        // the ad to offer.
        foreach (string id in packs.Vehicles.Select(v => v.ID).Concat(packs.Tracks.Select(t => t.ID)).Append("Red"))
        {
            PlayerPrefs.SetString(id, "Owned");
        }

        // With nothing unowned, no combination of calls shows the banner, even at an even match
        // count.
        scene.Profile.MatchesPlayed = 4;
        ad.TryDisplayAd();
        ad.CanDisplayAd();
        ad.TryDisplayAd();
        Assert.False(ad.AdObject.activeSelf);

        PlayerPrefs.SetString(packs.GetVehicleIDByName("Monster"), "");
        // Monster is unowned again, but an odd count of 3 still shows nothing; the banner appears
        // only at the even count of 4.
        scene.Profile.MatchesPlayed = 3;
        ad.TryDisplayAd();
        Assert.False(ad.AdObject.activeSelf);
        scene.Profile.MatchesPlayed = 4;
        ad.TryDisplayAd();
        Assert.True(ad.AdObject.activeSelf);
        Assert.Equal("Monster", ad.ProductText.text);
        Assert.Equal("Check out this vehicle!", ad.GoofyAdText.text);

        // The profile holds no Krystals here, so opening the vehicle store for Monster shows the
        // not-affordable panel; a second call is expected to hide it again.
        ad.GoToStore();
        Assert.True(vehicleStore.activeSelf);
        Assert.True(vehicles.NotAffordableObject.activeSelf);
        ad.GoToStore();
        Assert.False(vehicles.NotAffordableObject.activeSelf);
        ad.CanDisplayAd();
        ad.TryDisplayAd();

        // The vehicle ad just shown is never clicked: the colour ad after it opens its own item.
        PlayerPrefs.SetString(packs.GetVehicleIDByName("Monster"), "Owned");
        PlayerPrefs.SetString("Red", "");
        // 50 equals Red's cost, so GoToStore on a colour ad buys the colour directly and leaves 0.
        scene.Profile.Currency = 50;
        ad.CanDisplayAd();
        ad.TryDisplayAd();
        Assert.Equal("Red", ad.ProductText.text);
        Assert.True(ad.AdImage.color == new Color(1, 0, 0));
        ad.GoToStore();
        Assert.True(ad.PurchaseColors.IsColorOwned(red));
        Assert.Equal(0, scene.Profile.Currency);

        // With Canyon unowned and 0 Krystals, the track ad opens the track store straight onto the
        // not-affordable panel.
        PlayerPrefs.SetString(packs.GetTrackDescByName("Canyon").ID, "");
        ad.CanDisplayAd();
        ad.TryDisplayAd();
        Assert.Equal("Canyon Run", ad.ProductText.text);
        ad.GoToStore();
        Assert.True(scene.TrackStore.activeSelf);
        Assert.True(scene.Store.NotAffordableObject.activeSelf);
    }

    [Fact]
    public void VehicleStoreSelectsOwnedAndSellsUnownedVehicles()
    {
        PlayerProfile profile = MakePlayer().LocalPlayerProfile;
        VehicleStoreUI store = MakeVehicleStore(null);
        store.gameObject.SetActive(true);
        VehicleDesc racer = store.PlayerProxy.PackResManager.Vehicles.Single(v => v.Name == "Racer");

        // 1000 is exactly Racer's price, so buying it leaves 0.
        profile.Currency = 1000;
        store.BuySelectVehicle(racer);
        Assert.Equal("Buy Vehicle for 1000 Krystals", store.ConfirmationText.text);
        store.ConfirmBuy();
        Assert.Equal(0, profile.Currency);
        // Once Racer is owned, the same call selects it as the current skin instead of offering it
        // for sale.
        store.BuySelectVehicle(racer);
        Assert.Equal(racer.ID, profile.CurrentSelectedSkinID);
    }
}
