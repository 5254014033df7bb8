using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paint colours for sale. Each colour button is listed with its ID and cost; ownership is the
/// value "Owned" under the colour's ID in PlayerPrefs.
/// </summary>
public class ColorPurchase : MonoBehaviour
{
    [System.Serializable]
    public class ColorPurchaseSettings
    {
        public string ColorID;
        public GameObject ColorObject;
        public int Cost;
    }

    public LocalPlayerProxy PlayerProxy;
    public List<ColorPurchaseSettings> Colors;

    ColorPurchaseSettings GetSettings(GameObject colorObject)
    {
        foreach (ColorPurchaseSettings settings in Colors)
        {
            if (settings.ColorObject == colorObject) { return settings; }
        }
        return null;
    }

    public bool IsColorOwned(GameObject colorObject)
    {
        ColorPurchaseSettings settings = GetSettings(colorObject);
        return settings != null && PlayerPrefs.GetString(settings.ColorID) == "Owned";
    }

    public List<ColorPurchaseSettings> GetAllUnownedColors()
    {
        List<ColorPurchaseSettings> unownedColors = new List<ColorPurchaseSettings>();

        foreach (ColorPurchaseSettings settings in Colors)
        {
            if (PlayerPrefs.GetString(settings.ColorID) != "Owned")
            {
                unownedColors.Add(settings);
            }
        }

        return unownedColors;
    }

    /// <summary>
    /// Equal funds are enough, as in the track store; otherwise nothing is bought.
    /// </summary>
    public void TryToBuyColor(GameObject colorObject)
    {
        ColorPurchaseSettings settings = GetSettings(colorObject);
        PlayerProfile profile = PlayerProxy.LocalPlayerProfile;

        if (profile.Currency >= settings.Cost)
        {
            profile.Currency -= settings.Cost;
            PlayerPrefs.SetString(settings.ColorID, "Owned");
            Debug.Log("[ColorPurchase] You bought: " + settings.ColorID);
        }
        else
        {
            Debug.Log("[ColorPurchase] Not enough Krystals for " + settings.ColorID);
        }
    }
}
