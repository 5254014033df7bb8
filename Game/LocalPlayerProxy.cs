using UnityEngine;

/// <summary>
/// Scene-wide handle on the local player: the profile, the vehicle shown in the garage and the
/// loaded packs of vehicles and tracks.
/// </summary>
public class LocalPlayerProxy : MonoBehaviour
{
    public PlayerProfile LocalPlayerProfile;
    public GameObject LocalVehicle;
    public PackResourceManager PackResManager;
}
