namespace Evmera.Native
{
    /// <summary>
    /// Payload of a native event that carries an object.
    /// </summary>
    internal interface INativeObject
    {
    }
}
