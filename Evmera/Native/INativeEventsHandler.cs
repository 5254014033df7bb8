/*
 * Contract for handling native event arguments and for tearing the handler down.
 */
namespace Evmera.Native
{
    internal interface INativeEventsHandler
    {
        void Handle(NativeEventArgs args);
        void Destroy();
    }
}
