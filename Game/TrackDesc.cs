/*
 * Editor-created asset describing one race track: its scene, store listing, price and lap count.
 * Each new asset gets a random GUID string as its ID.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TrackDesc", menuName = "Assets/Create TrackDesc")]
public class TrackDesc : ScriptableObject {
    public string ID = System.Guid.NewGuid().ToString();
    public string DisplayName;
    public string SceneName;
    public Sprite Thumbnail;
    public int Laps=3;
    public bool ShowInStore;
    public int Cost;
    public bool OwnFromBeginning;
    public bool CanBeShownInAds;
}
