/*
 * Maps names to colours and textures and back again by searching two serialized lists in order, so
 * their entries come from the scene or prefab. Name lookups fall back to grey or the default
 * texture, while reverse lookups return an empty string. A coroutine fetches a colour list over
 * the web and only logs the reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KryptoKittyColors : MonoBehaviour
{
    [System.Serializable]
    public class KittyColorInformation
    {
        public string Name;
        public Color Color;
        public KittyColorInformation()
        {
            // Sets new entries to opaque white instead of Color's all-zero transparent black.
            this.Color = new Color(1, 1, 1, 1);
        }
    }

    [System.Serializable]
    public class KittyTextureInformation
    {
        public string Name;
        public Texture Texture;
        public KittyTextureInformation() { }
    }

    public Texture KittyDefaultTexture;
    public List<KittyColorInformation> KittyColors;

    public List<KittyTextureInformation> KittyTextures;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Unknown names fall back to grey.
    /// </summary>
    public Color GetColorFromName(string colorName)
    {
        foreach (KittyColorInformation info in this.KittyColors)
        {
            // The comparison is ordinal and case-sensitive, and if two entries share a name the
            // earlier one wins.
            if (info.Name == colorName)
            {
                return info.Color;
            }
        }

        return Color.grey;
    }

    public string GetNameFromColor(Color col)
    {
        foreach (KittyColorInformation info in this.KittyColors)
        {
            // Color equality uses Unity's approximate comparison, so only near-exact stored
            // colours match.
            if (info.Color == col)
            {
                return info.Name;
            }
        }

        return string.Empty;
    }

    public Texture GetTextureFromName(string textureName)
    {
        foreach (KittyTextureInformation info in this.KittyTextures)
        {
            if (info.Name == textureName)
            {
                return info.Texture;
            }
        }

        // Unknown texture names fall back to the default texture.
        return this.KittyDefaultTexture;
    }

    public string GetNameFromTexture(Texture tex)
    {
        foreach (KittyTextureInformation info in this.KittyTextures)
        {
            // Unity object equality matches the same texture reference, not textures with equal
            // pixels.
            if (info.Texture == tex)
            {
                return info.Name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Only logs the response text; nothing is parsed or stored.
    /// </summary>
    IEnumerator GetColors()
    {
        // Sends the request with a custom header, then the yield waits until the download ends. It
        // runs only if started with StartCoroutine.
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("x-api-token", "ABC");
        WWW www = new WWW("https://public.api.cryptokitties.co/v1/colors/body",null, headers);
        yield return www;

        Debug.Log(www.text);        
    }
}
