namespace Evmera.Native
{
    /// <summary>
    /// Arguments of one native event, handed to INativeEventsHandler.Handle.
    /// </summary>
    internal class NativeEventArgs
    {
    }
}
