using UnityEngine;

public enum CloudPrefType { String }

/// <summary>
/// Mirrors chosen preferences to the platform's cloud so they follow the player to other devices.
/// </summary>
public class SocialPlatformsManager : MonoBehaviour
{
    public static SocialPlatformsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void AddPrefToCloud(string key, CloudPrefType type, string value)
    {
        PlatformCloud.SetString(key, value);
    }
}
