/*
 * Android web view contract: create a sized view bound to a listener id and surfaces, load urls or
 * html, draw, destroy, and register callback pointers.
 */
using System;

namespace Evmera.Native {
	public interface IAndroidWebViewPlugin : INativeClass {
		IntPtr NativeCreate (IntPtr jniEnv, int listenerId, int width, int height, IntPtr surface, IntPtr surfaceTexture);
		void NativeLoadUrl (IntPtr webView, string url);
		void NativeLoadHtml (IntPtr webView, string html);
		void NativeDestroy (IntPtr webView);
		void NativeDraw (IntPtr webView);
		void NativeSetOnPageLoadedMethod (IntPtr onPageLoadedMethod);
		void NativeSetOnFrameAvailableMethod (IntPtr onFrameAvailableMethod);
	}
}
