/*
 * Shows one count from the local player's profile (total, won or lost matches) as text, as chosen
 * by Display. If no LocalPlayerProxy is assigned, one is looked up in the scene. Without one, the
 * text is left unchanged.
 */
using UnityEngine;
using TMPro;

public class PlayedMatchesUI : MonoBehaviour
{
    public LocalPlayerProxy PlayerProxy;
    public enum DisplaySetting { TotalMatches, WonMatches, LostMatches}
    public TextMeshProUGUI MatchesDisplayText;
    public DisplaySetting Display;

    private void OnEnable()
    {
        // The found proxy is stored in the field, so the scene search runs only on enables where
        // none is assigned yet.
        if (!PlayerProxy)
        {
            PlayerProxy = FindObjectOfType<LocalPlayerProxy>();
        }
        if (!PlayerProxy)
        {
            return;
        }

        // Values are read only once per enable, so changes made while the object is shown are not
        // displayed.
        switch (Display)
        {
            case DisplaySetting.TotalMatches:
                MatchesDisplayText.text = PlayerProxy.LocalPlayerProfile.MatchesPlayed.ToString();
                break;
            case DisplaySetting.WonMatches:
                MatchesDisplayText.text = PlayerProxy.LocalPlayerProfile.MatchesWon.ToString();
                break;
            case DisplaySetting.LostMatches:
                MatchesDisplayText.text = PlayerProxy.LocalPlayerProfile.MatchesLost.ToString();
                break;
            // An unlisted Display value leaves the text as it was.
            default:
                break;
        }
    }
}
