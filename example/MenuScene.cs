/*
 * Builds the menu's objects in code and returns them in a MenuScene. The player object's proxy is
 * shared by the track manager and the track store. The UI's state manager starts on the garage,
 * and the store button moves it to the track store. Every component is wired while the root is
 * inactive, and activating the root is the last step.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The menu scene as its scene file holds it: the game's own components, made under an inactive
/// root, wired, then activated as the engine loads a scene.
/// </summary>
public class MenuScene
{
    /// <summary>
    /// Fixed ID of the scene's one reminder notification, the same at every launch.
    /// </summary>
    public const string ReminderID = "4f1c2a9e-7b3d-4e8a-9c6f-1d2e3f4a5b6c";

    public PlayerProfile Profile;
    public LocalPlayerProxy PlayerProxy;
    public ObjectStateManager States;
    public GameObject Garage;
    public Button StoreButton;
    public GameObject TrackStore;
    public TrackStoreUI Store;
    public TrackManager Tracks;
    public NotificationHandler Notifications;

    /// <summary>
    /// Creates a named object under parent, or at the scene root when parent is null; the null
    /// check avoids reading transform from a missing parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        return go;
    }

    /// <summary>
    /// A store row as its prefab holds it; the prefab stays inactive outside the scene.
    /// </summary>
    static GameObject MakeTrackRowPrefab()
    {
        GameObject row = Make("TrackRow", null);
        row.SetActive(false);
        StoreItemUI item = row.AddComponent<StoreItemUI>();
        item.NameText = Make("Name", row).AddComponent<TextMeshProUGUI>();
        item.BuyText = Make("Price", row).AddComponent<TextMeshProUGUI>();
        // BackgroundPanel is the row's own Image, so it covers the whole row, while every other
        // part sits on a child.
        item.BackgroundPanel = row.AddComponent<Image>();
        item.Thumbnail = Make("Thumbnail", row).AddComponent<Image>();
        item.ThumbnailColor = Make("ThumbnailColor", row).AddComponent<Image>();
        item.BuyButton = Make("Buy", row).AddComponent<Button>();
        item.SelectButton = Make("Select", row).AddComponent<Button>();
        item.VehicleStatsObject = Make("VehicleStats", row);
        return row;
    }

    public static MenuScene Build()
    {
        MenuScene scene = new MenuScene();
        GameObject root = Make("Menu", null);
        root.SetActive(false);

        GameObject player = Make("Player", root);
        scene.Profile = player.AddComponent<PlayerProfile>();
        scene.PlayerProxy = player.AddComponent<LocalPlayerProxy>();
        // LocalPlayerProfile points at the component just added, so stores that reach the profile
        // through the proxy use this object.
        scene.PlayerProxy.LocalPlayerProfile = scene.Profile;
        scene.PlayerProxy.PackResManager = player.AddComponent<PackResourceManager>();
        scene.PlayerProxy.LocalVehicle = Make("Vehicle", player);
        scene.PlayerProxy.LocalVehicle.AddComponent<MeshRenderer>();
        scene.PlayerProxy.LocalVehicle.AddComponent<VehicleSkinSwapper>();

        scene.Tracks = Make("TrackManager", root).AddComponent<TrackManager>();
        scene.Tracks.PlayerProxy = scene.PlayerProxy;
        scene.Tracks.IgnoreFromBuild = new List<string> { "Main", "Tutorial" };

        GameObject platform = Make("Platform", root);
        // SocialPlatformsManager.Awake sets its static Instance only when the root is activated,
        // so Instance stays null until Build ends.
        platform.AddComponent<SocialPlatformsManager>();
        scene.Notifications = platform.AddComponent<NotificationHandler>();
        // NotificationEvent gets an empty UnityEvent rather than null, so invoking it calls no
        // listeners.
        scene.Notifications.Notifications.Add(new NotificationHandler.NotificationSettings
        {
            ID = ReminderID,
            Title = "Your kart is waiting",
            Body = "A new track is open in the store.",
            Minute = 1,
            NotificationEvent = new UnityEvent()
        });

        GameObject ui = Make("UI", root);
        scene.States = ui.AddComponent<ObjectStateManager>();
        scene.States.StateText = ui.AddComponent<Text>();
        scene.Garage = Make("Garage", ui);
        scene.States.StartStateObject = scene.Garage;
        scene.StoreButton = Make("StoreButton", scene.Garage).AddComponent<Button>();
        // The lambda reads scene.TrackStore at click time. The field is still null here and is set
        // two lines below, so reading it only when clicked is what lets the handler reach the
        // store.
        scene.StoreButton.onClick.AddListener(() => scene.States.GotoStateObject(scene.TrackStore));

        scene.TrackStore = Make("TrackStore", ui);
        scene.Store = scene.TrackStore.AddComponent<TrackStoreUI>();
        scene.Store.PlayerProxy = scene.PlayerProxy;
        scene.Store.TrackStoreItemPrefab = MakeTrackRowPrefab();
        scene.Store.Scroller = Make("Scroller", scene.TrackStore).transform;
        scene.Store.BuyConfirmation = Make("BuyConfirmation", scene.TrackStore);
        scene.Store.ConfirmationText = Make("ConfirmationText", scene.Store.BuyConfirmation).AddComponent<TextMeshProUGUI>();
        scene.Store.BuyProductImage = Make("ProductImage", scene.Store.BuyConfirmation).AddComponent<Image>();
        scene.Store.NotAffordableObject = Make("NotAffordable", scene.TrackStore);

        // Activation wakes every component at once. InGameStoreUI.OnEnable now finds PlayerProxy
        // already set, so it skips FindObjectOfType, and it hides BuyConfirmation and
        // NotAffordableObject, which would still be null had it run at AddComponent.
        root.SetActive(true);
        return scene;
    }
}
