namespace Evmera
{
    /// <summary>
    /// An ad unit placed in a scene, as IUnitsCheck sets them up.
    /// </summary>
    internal class Unit
    {
    }
}
