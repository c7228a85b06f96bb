using System.Collections.Generic;
using Common.SharedObject.Conversations.Subscribtions;

namespace Common.Updaters.Users
{
    /// <summary>Edits the followers and the followed of one SubscribtionItems, each contact once.</summary>
    public class SubscriptionHandler : ISubscriptionHandler
    {
        private readonly SubscribtionItems _items;

        public SubscriptionHandler(SubscribtionItems items)
        {
            _items = items;
            if (_items.Subscribers == null) _items.Subscribers = new List<string>();
            if (_items.Subscriptions == null) _items.Subscriptions = new List<string>();
        }

        public void AddSubscriber(string contact)
        {
            if (!_items.Subscribers.Contains(contact)) _items.Subscribers.Add(contact);
        }

        public void RemoveSubscriber(string contact)
        {
            _items.Subscribers.Remove(contact);
        }

        public void AddSubscriptions(string contact)
        {
            if (!_items.Subscriptions.Contains(contact)) _items.Subscriptions.Add(contact);
        }

        public void RemoveSubscriptions(string contact)
        {
            _items.Subscriptions.Remove(contact);
        }
    }
}
