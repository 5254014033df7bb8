/*
 * Declares a single parameterless Initialize method for implementing objects to provide.
 */
namespace Evmera
{
    public interface IEvmeraScriptableObject
    {
        void Initialize();
    }
}
