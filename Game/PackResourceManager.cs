/*
 * Defines PackDesc assets that group vehicles and tracks, and a manager that loads every
 * VehicleDesc and TrackDesc from the Resources folders Vehicles and Tracks on Awake. Lookups scan
 * the lists linearly and return the first match or null; ownership queries treat a PlayerPrefs
 * string equal to Owned under an asset's ID as owned.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "PackDesc", menuName = "Assets/Create PackDesc")]
public class PackDesc : ScriptableObject
{
    /// <summary>
    /// The field default is a fresh GUID; a saved asset keeps its serialized value.
    /// </summary>
    public string ID = System.Guid.NewGuid().ToString();
    public List<VehicleDesc> Vehicles;
    public List<TrackDesc> Tracks;
}

public class PackResourceManager : MonoBehaviour
{
    public List<VehicleDesc> Vehicles;
    public List<TrackDesc> Tracks;

    private void Awake()
    {
        // The lists are replaced here, so entries assigned in the inspector are overwritten.
        ScrapeResources();
    }

    private void ScrapeResources()
    {
        // Paths are relative to any Resources folder; missing folders give empty lists.
        Vehicles = new List<VehicleDesc>(Resources.LoadAll<VehicleDesc>("Vehicles"));
        Tracks = new List<TrackDesc>(Resources.LoadAll<TrackDesc>("Tracks"));
    }
    public VehicleDesc GetVehicleDescByID(string vehicleID)
    {
        foreach (VehicleDesc desc in Vehicles)
        {
            if (desc.ID == vehicleID) { return desc; }
        }
        return null;
    }
    public string GetVehicleIDByName(string name)
    {
        foreach (VehicleDesc desc in Vehicles)
        {
            if (desc.Name == name) { return desc.ID; }
        }
        return null;
    }
    public string GetTrackNameByID(string ID)
    {
        foreach (TrackDesc desc in Tracks)
        {
            // Returns the track's SceneName, not the descriptor.
            if (desc.ID == ID) { return desc.SceneName; }
        }
        return null;
    }
    public TrackDesc GetTrackDescByID(string ID)
    {
        foreach (TrackDesc desc in Tracks)
        {
            if (desc.ID == ID) { return desc; }
        }
        return null;
    }
    public TrackDesc GetTrackDescByName(string name)
    {
        foreach (TrackDesc desc in Tracks)
        {
            if (desc.SceneName == name) { return desc; }
        }
        return null;
    }

    public List<VehicleDesc> GetAllUnownedVehicles()
    {
        List<VehicleDesc> unownedVehicles = new List<VehicleDesc>();

        foreach (VehicleDesc desc in Vehicles)
        {
            // A missing key reads as an empty string, so vehicles never saved count as unowned.
            string saved = PlayerPrefs.GetString(desc.ID);
            if (saved != "Owned")
            {
                unownedVehicles.Add(desc);
            }
        }

        return unownedVehicles;
    }

    public List<VehicleDesc> GetAllUnownedAdVehicles()
    {
        List<VehicleDesc> unownedAdVehicles = new List<VehicleDesc>();

        foreach (VehicleDesc desc in Vehicles)
        {
            string saved = PlayerPrefs.GetString(desc.ID);
            // Same test as above, but the vehicle must also allow CanBeShownInAds.
            if (saved != "Owned" && desc.CanBeShownInAds)
            {
                unownedAdVehicles.Add(desc);
            }
        }

        return unownedAdVehicles;
    }

    public List<TrackDesc> GetAllUnownedTracks()
    {
        List<TrackDesc> unownedTracks = new List<TrackDesc>();

        foreach (TrackDesc desc in Tracks)
        {
            // Tracks use the same key scheme, so a vehicle and a track sharing an ID share one
            // status.
            string saved = PlayerPrefs.GetString(desc.ID);
            if (saved != "Owned")
            {
                unownedTracks.Add(desc);
            }
        }

        return unownedTracks;
    }

    public List<TrackDesc> GetAllUnownedAdTracks()
    {
        List<TrackDesc> unownedAdTracks = new List<TrackDesc>();

        foreach (TrackDesc desc in Tracks)
        {
            string saved = PlayerPrefs.GetString(desc.ID);
            if (saved != "Owned" && desc.CanBeShownInAds)
            {
                unownedAdTracks.Add(desc);
            }
        }

        return unownedAdTracks;
    }

    public void SetRandomVehicleDescToPlayerProfile()
    {
        // Uses the first PlayerProfile found in the scene.
        var playerProfile = FindObjectOfType<PlayerProfile>();

        // The int overload excludes its maximum, so the index runs from 0 to Count-1; for example,
        // three vehicles give 0, 1 or 2.
        var randomNumber = Random.Range(0, Vehicles.Count);
        playerProfile.CurrentSelectedSkinID = Vehicles[randomNumber].ID;
    }

}
