/*
 * Declares a single Destroy method for objects that can be torn down.
 */
namespace Evmera
{
    internal interface IDestroyable
    {
        void Destroy();
    }
}
