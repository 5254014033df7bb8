/*
 * Declares native Android web view texture calls: one setup call taking five function pointers,
 * then events raised by integer id.
 */
using Evmera.Native;
using System;

namespace Evmera
{
    public interface IAndroidWebViewTexture:INativeClass
    {
        void NativeInitPlugin(IntPtr glIssuePluginEvent, IntPtr enqueueBitmapData, IntPtr getAvailableBitmapDataCount, IntPtr dequeueBitmapData, IntPtr setTextureId);
        void NativeIssuePluginEvent(int eventId);
    }
}
