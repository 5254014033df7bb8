/*
 * Declares a web view drawn into a Unity Texture, driven by Load, Update, Render, Touch and
 * Destroy, with page-load, texture-update and url-carrying touch events.
 */
using System;
using UnityEngine;

namespace Evmera.Native
{
    internal interface IWebViewTexture
    {
        event Action PageLoadedEvent;
        event Action TextureUpdateAvalableEvent;
        event Action<string> TouchedEvent;
        Texture Texture { get; }

        void Update();
        void Destroy();
        void Load(string data);
        void Render();
        void Touch();
    }

    /// <summary>
    /// Listener counterpart whose three calls share the events' names.
    /// </summary>
    internal interface IWebViewTextureNativeEventsListener : INativeEventsListener
    {
        void PageLoaded();
        void TextureUpdateAvalable();
        void Touched(string url);
    }
}
