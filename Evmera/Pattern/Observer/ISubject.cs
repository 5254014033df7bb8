/*
 * Subject contract registering observers per string event id, removing them with or without an id,
 * and notifying with optional IArgs.
 */
using Evmera.NotifcationArgs;

namespace Evmera.Pattern.Observer
{
    internal interface ISubject
    {
        void AddObserver(string eventId, IObserver observer);

        void RemoveObserver(string eventId, IObserver observer);

        void RemoveObserver(IObserver observer);

        void NotifyObservers(string eventId);

        void NotifyObservers(string eventId, IArgs args);
    }
}
