/*
 * Exposes a video's URL, receives visibility changes and hands its texture back through a
 * callback.
 */
using UnityEngine;
using Evmera.NotifcationArgs;
using System;

namespace Evmera{
	internal interface IVideoTexture{
        string Url { get; }
		void VisibilityChanged (bool isVisible);
		void GetTextureAsync(Action<Texture> callback);
	}
}
