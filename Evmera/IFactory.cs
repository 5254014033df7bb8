/*
 * Declares generic factories that build a T from zero, one or two inputs.
 */
namespace Evmera
{
    public interface IFactory<T>
    {
        T Create();
    }

    public interface IFactory<T,W>
    {
        T Create(W input);
    }

    public interface IFactory<T,W,U>
    {
        T Create(W a, U b);
    }
}
