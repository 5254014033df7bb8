using UnityEngine;

[CreateAssetMenu(fileName = "VehicleDesc", menuName = "Assets/Create VehicleDesc")]
public class VehicleDesc : ScriptableObject {
    /// <summary>
    /// Each new asset gets a random GUID; the stores key ownership in PlayerPrefs by this ID.
    /// </summary>
    public string ID = System.Guid.NewGuid().ToString();
    public string Name;
    public Sprite Thumbnail;
    public int Cost;
    public bool CanBeShownInAds;
}
