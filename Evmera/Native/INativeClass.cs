namespace Evmera.Native
{
    /// <summary>
    /// Base of every public native contract, so a platform implementation can be handled as one.
    /// </summary>
    public interface INativeClass
    {
    }
}
