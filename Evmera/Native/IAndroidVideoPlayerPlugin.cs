/*
 * Android video player contract: create a player for a url, listener id, surface and surface
 * texture, then prepare, play or pause it by handle; callbacks register as pointers.
 */
using System;

namespace Evmera.Native
{
    public interface IAndroidVideoPlayerPlugin : INativeClass
    {
		IntPtr NativeCreateVideoPlayer (IntPtr jniEnv, int listenerId, string url, IntPtr surface, IntPtr surfaceTexture);
        void NativeVideoPlayerPrepare(IntPtr videoPlayer);
        void NativeVideoPlayerPlay(IntPtr videoPlayer);
        void NativeVideoPlayerPause(IntPtr videoPlayer);
		void NativeVideoPlayerSetOnPreparedMethod (IntPtr onPreparedMethod);
		void NativeVideoPlayerSetOnFrameAvailableMethod (IntPtr onFrameAvailableMethod);
    }
}
