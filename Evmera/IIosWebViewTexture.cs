/*
 * Declares native calls for an iOS web view rendered into a texture. Create returns an IntPtr
 * handle, and every other call takes it first to get the texture pointer, update it with a delay,
 * load content, run JavaScript or destroy it.
 */
using Evmera.Native;
using System;

namespace Evmera
{
    public interface IIosWebViewTexture:INativeClass
    {
        IntPtr CWebViewTexturePlugin_Create(int width, int height, int eventListenerId);
        IntPtr CWebViewTexturePlugin_GetTexturePointer(IntPtr instance);
        void CWebViewTexturePlugin_UpdateTexture(IntPtr instance, float delay);
        void CWebViewTexturePlugin_LoadURL(IntPtr instance, string html);
        void CWebViewTexturePlugin_RunJavaScript(IntPtr instance, string javaScriptString);
        void CWebViewTexturePlugin_Destroy(IntPtr instance);
    }
}
