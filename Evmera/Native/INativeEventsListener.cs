/*
 * Native events listeners expose an integer Id.
 */
namespace Evmera.Native
{
    internal interface INativeEventsListener
    {
        int Id { get; }
    }
}
