using UnityEngine;

/// <summary>
/// The local player's profile. Each value is kept in PlayerPrefs under its own name, so it lasts
/// between launches.
/// </summary>
public class PlayerProfile : MonoBehaviour
{
    public int ExpBetweenLevels = 100;

    public string playerName
    {
        get { return PlayerPrefs.GetString("playerName"); }
        set { PlayerPrefs.SetString("playerName", value); }
    }

    /// <summary>
    /// Holds a VehicleDrive.Mode name.
    /// </summary>
    public string DriveMode
    {
        get { return PlayerPrefs.GetString("DriveMode"); }
        set { PlayerPrefs.SetString("DriveMode", value); }
    }

    public int Currency
    {
        get { return PlayerPrefs.GetInt("Currency"); }
        set { PlayerPrefs.SetInt("Currency", value); }
    }

    public int Rank
    {
        get { return PlayerPrefs.GetInt("Rank"); }
        set { PlayerPrefs.SetInt("Rank", value); }
    }

    public int MatchesPlayed
    {
        get { return PlayerPrefs.GetInt("MatchesPlayed"); }
        set { PlayerPrefs.SetInt("MatchesPlayed", value); }
    }

    public int MatchesWon
    {
        get { return PlayerPrefs.GetInt("MatchesWon"); }
        set { PlayerPrefs.SetInt("MatchesWon", value); }
    }

    public int MatchesLost
    {
        get { return PlayerPrefs.GetInt("MatchesLost"); }
        set { PlayerPrefs.SetInt("MatchesLost", value); }
    }

    public int Exp
    {
        get { return PlayerPrefs.GetInt("Exp"); }
        set { PlayerPrefs.SetInt("Exp", value); }
    }

    /// <summary>
    /// Whole levels in Exp: 250 with 100 between levels is level 2.
    /// </summary>
    public int Level
    {
        get { return Exp / ExpBetweenLevels; }
    }

    public string CurrentSelectedSkinID
    {
        get { return PlayerPrefs.GetString("CurrentSelectedSkinID"); }
        set { PlayerPrefs.SetString("CurrentSelectedSkinID", value); }
    }

    /// <summary>
    /// Kept as one float per channel; white until a colour is chosen.
    /// </summary>
    public Color CurrentSelectedSkinColor
    {
        get
        {
            return new Color(PlayerPrefs.GetFloat("CurrentSelectedSkinColor.r", 1), PlayerPrefs.GetFloat("CurrentSelectedSkinColor.g", 1),
                PlayerPrefs.GetFloat("CurrentSelectedSkinColor.b", 1), PlayerPrefs.GetFloat("CurrentSelectedSkinColor.a", 1));
        }
        set
        {
            PlayerPrefs.SetFloat("CurrentSelectedSkinColor.r", value.r);
            PlayerPrefs.SetFloat("CurrentSelectedSkinColor.g", value.g);
            PlayerPrefs.SetFloat("CurrentSelectedSkinColor.b", value.b);
            PlayerPrefs.SetFloat("CurrentSelectedSkinColor.a", value.a);
        }
    }

    /// <summary>
    /// Ownership is the value "Owned" under the item's ID, as every store reads it.
    /// </summary>
    public void AddNewTrackDescToOwned(TrackDesc desc)
    {
        PlayerPrefs.SetString(desc.ID, "Owned");
    }
}
