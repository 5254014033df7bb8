/*
 * Android messaging plugin contract in which each method passes the plugin one IntPtr, named for a
 * handler: event delivery, creating and forgetting Unity objects, and setting int, float, bool or
 * string values.
 */
using System;

namespace Evmera.Native
{
    public interface IAndroidMessagingPlugin : INativeClass
    {
        void NativeSetNativeEventHandlerMethod(IntPtr nativeEventsRecieverMethod);
        void NativeSetNativeCreateUnityObjectMethod(IntPtr nativeCreateUnityObjectMethod);
        void NativeSetNativeForgetUnityObjectMethod(IntPtr nativeForgetUnityObjectMethod);
        void NativeSetNativeSetIntMethod(IntPtr nativeSetIntMethod);
        void NativeSetNativeSetFloatMethod(IntPtr nativeSetFloatMethod);
        void NativeSetNativeSetBoolMethod(IntPtr nativeSetBoolMethod);
        void NativeSetNativeSetStringMethod(IntPtr nativeSetStringMethod);
    }
}
