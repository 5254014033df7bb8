/*
 * Declares native iOS web view calls. Open takes an id, a URL and three button paths and returns
 * an IntPtr handle. Each other method takes that handle to close the view, set its visibility,
 * load a URL, mute it, or toggle scrolling, zooming and page navigation.
 */
using Evmera.Native;
using System;

namespace Evmera
{
    public interface IIosWebView:INativeClass
    {
        IntPtr CWebViewPlugin_Open(int id,string url, string closeButtonPath, string backButtonPath, string forwardButtonPath);
        void CWebViewPlugin_Close(IntPtr instance);
        void CWebViewPlugin_SetVisibility(IntPtr instance,bool visibility);
        void CWebViewPlugin_LoadURL(IntPtr instance, string url);
        void CWebViewPlugin_Mute(IntPtr instance);
        void CWebViewPlugin_SetScrollEnabled(IntPtr instance,bool isScrollEnabled);
        void CWebViewPlugin_SetZoomEnabled(IntPtr instance, bool isZoomEnabled);
        void CWebViewPlugin_SetPageNavigationEnabled(IntPtr instance, bool isNavigationEnabled);
    }  
}
