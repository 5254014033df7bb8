/*
 * Observers notified by string event id, with IArgs, typed T arguments, or none.
 */
using Evmera.NotifcationArgs;

namespace Evmera.Pattern.Observer
{
    internal interface IObserver
    {
        void Notify(string eventId, IArgs args);

        void Notify(string eventId);
    }

    internal interface IObserver<T>
    {
        void Notify(string eventId, T args);
    }
}
