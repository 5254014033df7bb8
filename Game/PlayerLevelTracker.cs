/*
 * Each frame shows the player's level and sizes a bar's width by progress through the current
 * level.
 */
using UnityEngine;
using TMPro;

public class PlayerLevelTracker : MonoBehaviour
{
    public LocalPlayerProxy PlayerProxy;
    public TextMeshProUGUI LevelText;
    public RectTransform BarRect;

    public float EmptyBarRectWidth = 10;
    public float FullBarRectWidth = 100;

    [Range(0,1f)]
    public float DebugValue = 0;
    public bool DebugEnabled = false;

    private void OnEnable()
    {
        if (!PlayerProxy)
        {
            PlayerProxy =  FindObjectOfType<LocalPlayerProxy>();
        }
    }

    void Update()
    {
        if (!PlayerProxy)
        {
            return;
        }
        int playerLevel = PlayerProxy.LocalPlayerProfile.Level;
        float playerExp = PlayerProxy.LocalPlayerProfile.Exp;
        float expBetweenLevels = PlayerProxy.LocalPlayerProfile.ExpBetweenLevels;

        // Progress within the level: for example, ExpBetweenLevels 100, level 3 and Exp 350 give
        // (350 - 300) / 100 = 0.5.
        float lerpAlpha = (playerExp - (playerLevel * expBetweenLevels)) / expBetweenLevels;

        if (DebugEnabled)
        {
            lerpAlpha = DebugValue;
        }
        
        // Lerp clamps alpha to 0..1; 0.5 gives a width of 55 with the default widths 10 and 100.
        var newWidth = Mathf.Lerp(EmptyBarRectWidth, FullBarRectWidth, lerpAlpha);
        BarRect.sizeDelta = new Vector2(newWidth, BarRect.sizeDelta.y);

        // The text is written only when the level changes.
        if (LevelText.text != playerLevel.ToString())
        {
            LevelText.text = playerLevel.ToString();
        }
    }
}
