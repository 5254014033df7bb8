/*
 * Android rendering plugin contract: registers two native method pointers and issues plugin events
 * by integer id.
 */
using System;

namespace Evmera.Native
{
    public interface IAndroidRenderingPlugin : INativeClass
    {
        void NativeSetGlIssuePluginEventMethod(IntPtr glIssuePluginMethod);
        void NativeSetUnityRenderEventHandlerMethod(IntPtr unityRenderEventHandlerMethod);
        void NativeIssuePluginEvent(int eventId);
    }
}
