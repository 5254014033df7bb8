namespace Evmera.AdUnit
{
    /// <summary>
    /// One showing of an ad unit, passed to IAdSessionDataHandler.
    /// </summary>
    internal class AdSession
    {
    }
}
