/*
 * Shows the local player's rank in a text field. On enable it fills missing references from this
 * object's text component or the first LocalPlayerProxy found in the scene.
 */
using UnityEngine;
using TMPro;

public class OnlineRankingTracker : MonoBehaviour
{
    public LocalPlayerProxy PlayerProxy;
    public TextMeshProUGUI RankText;

    public int DebugValue = 0;
    public bool DebugEnabled = false;
    
    private void OnEnable()
    {
        if (!RankText)
        {
            RankText = GetComponent<TextMeshProUGUI>();
        }
        if (!PlayerProxy)
        {
            PlayerProxy = FindObjectOfType<LocalPlayerProxy>();
        }
    }

    void Update()
    {
        if(RankText && PlayerProxy)
        {
            var playerRank = PlayerProxy.LocalPlayerProfile.Rank;
            // DebugEnabled replaces the profile rank with DebugValue.
            if (DebugEnabled)
            {
                playerRank = DebugValue;
            }
            // Writes only when the shown text differs.
            if (RankText.text != playerRank.ToString())
            {
                RankText.text = playerRank.ToString();
            }
        }
    }
}
