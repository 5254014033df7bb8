/*
 * Activates its object on start and refreshes the kitty list for the local player's blockchain
 * address, the same way in the editor and in builds. A refresh stops any refresh coroutine still
 * running, gives Kitties a new empty list and starts GetKitty for the given address, so only the
 * latest request fills the list.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using System;

#region Port to krystalkitty manager

public partial class KryptoKittyManager : MonoBehaviour
{
    /// <summary>
    /// Serializable so that the Kitties list can be shown and edited in the Inspector.
    /// </summary>
    [Serializable]
    public class KittyInformation
    {
        public string Name;
        public Texture2D kittyImage;
        public Sprite StoreSpriteReference;

        public Texture TexturePattern;
    }

    public LocalPlayerProxy PlayerProxy;

    private JArray JsonKitties;

    private Coroutine m_activeCoroutine;

    public bool IsRefreshing = false;

    public int AssetsAdded = 0;

    public KryptoKittyColors KittyColors;

    public List<KittyInformation> Kitties;

    void Start()
    {
        if (Application.isEditor)
        {
            gameObject.SetActive(true);
            RefreshKittys(PlayerProxy.LocalPlayerProfile.BlockchainAddress);
        }
        else
        {
            gameObject.SetActive(true);
            RefreshKittys(PlayerProxy.LocalPlayerProfile.BlockchainAddress);
        }
    }

    public void RefreshKittys(string blockchainAddress)
    {
        if (m_activeCoroutine != null)
        {
            StopCoroutine(m_activeCoroutine);
        }

        this.Kitties = new List<KittyInformation>();
        m_activeCoroutine = StartCoroutine(this.GetKitty(blockchainAddress));
    }
}

#endregion
