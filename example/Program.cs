using System;
using System.Globalization;
using Evmera;
using UnityEngine;

/// <summary>
/// Runs the menu scene for a few seconds, goes to the track store and shows what it lists; then
/// implements one of the ad SDK's public contracts and calls it.
/// </summary>
public static class Program
{
    class OsxNativeUtils : IOsxNativeUtils
    {
        public string GetSystemLocale()
        {
            return CultureInfo.CurrentCulture.Name;
        }
    }

    static void RunFrames(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30f)
        {
            EngineHost.Frame(1f / 30f);
        }
    }

    public static void Main()
    {
        MenuScene scene = MenuScene.Build();
        RunFrames(2);

        scene.StoreButton.onClick.Invoke();
        RunFrames(1);

        Console.WriteLine("Track store (" + scene.Profile.Currency + " Krystals):");
        foreach (StoreItemUI row in scene.Store.Scroller.GetComponentsInChildren<StoreItemUI>())
        {
            string price = row.BuyButton.gameObject.activeSelf ? row.BuyText.text + " Krystals" : "owned";
            Console.WriteLine("  " + row.NameText.text + ": " + price);
        }
        PlayerPrefs.Save();

        IOsxNativeUtils nativeUtils = new OsxNativeUtils();
        string locale = nativeUtils.GetSystemLocale();
        Console.WriteLine("Ad SDK, IOsxNativeUtils.GetSystemLocale: " + (locale == "" ? "(invariant culture)" : locale));
    }
}
