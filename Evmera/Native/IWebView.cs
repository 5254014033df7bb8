/*
 * Declares a web view that opens, loads and closes urls, mutes, toggles scroll, zoom and page
 * navigation, and raises error, page-loaded and done events.
 */
using System;

namespace Evmera.Native {
	internal interface IWebView {
		event Action ErrorEvent;
		event Action PageLoadedEvent;
		event Action DoneEvent;
		void Open (string url);
		void Close ();
		void LoadUrl (string url);
		void Mute ();
		void SetScrollEnabled (bool isScrollEnabled);
		void SetZoomEnabled (bool isZoomEnabled);
		void SetPageNavigationEnabled (bool isPageNavigationEnabled);
	}

	/// <summary>
	/// Listener counterpart, carrying the inherited integer Id.
	/// </summary>
	internal interface IWebViewNativeEventsListener : INativeEventsListener {
		void Error ();
		void PageLoaded ();
		void Done ();
		void ClosedNatively ();
	}
}
