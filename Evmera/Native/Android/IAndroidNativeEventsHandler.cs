/*
 * Contract for Android native events, by integer id with optional native arguments.
 */
namespace Evmera.Native.Android
{
    internal interface IAndroidNativeEventsHandler
    {
        void HandleNativeEvent(int eventId);
        void HandleNativeEvent(int eventId, INativeObject args);
    }
}
