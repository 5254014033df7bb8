namespace Evmera.AdUnit
{
    /// <summary>
    /// How an IAdSessionDataHandler treats the results it is given.
    /// </summary>
    internal class ResultHandlerBehavior
    {
    }
}
