// Stand-in for Prism 5's events (Microsoft.Practices.Prism.PubSubEvents), which no registry here
// serves; it holds only the members that this program calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    /// <summary>
    /// Publish hands the payload to every subscriber, in the order they subscribed.
    /// </summary>
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            _subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> action in _subscribers.ToArray())
            {
                action(payload);
            }
        }
    }

    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : new();
    }

    /// <summary>
    /// Hands out one instance per event type, so publisher and subscribers meet on it.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            object found;
            if (!_events.TryGetValue(typeof(TEvent), out found))
            {
                found = new TEvent();
                _events.Add(typeof(TEvent), found);
            }
            return (TEvent)found;
        }
    }
}
