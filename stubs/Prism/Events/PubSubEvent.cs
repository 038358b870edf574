// Stands in for Prism: an event with a payload. Subscribers are called on the publishing thread. As
// Prism does by default, a subscriber's target object is held weakly: once it has been collected, its
// subscription ends by itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Events
{
    public class SubscriptionToken
    {
    }

    public class PubSubEvent<TPayload>
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            var subscription = new Subscription(action);
            lock (subscriptions)
                subscriptions.Add(subscription);
            return subscription.Token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => s.Token == token);
        }

        public void Publish(TPayload payload)
        {
            var actions = new List<Action<TPayload>>();
            lock (subscriptions)
            {
                foreach (var subscription in subscriptions.ToList())
                {
                    var action = subscription.GetAction();
                    if (action == null)
                        subscriptions.Remove(subscription);
                    else
                        actions.Add(action);
                }
            }

            foreach (var action in actions)
                action(payload);
        }

        private sealed class Subscription
        {
            private readonly Action<TPayload> staticAction;
            private readonly WeakReference target;
            private readonly MethodInfo method;

            public SubscriptionToken Token { get; } = new SubscriptionToken();

            public Subscription(Action<TPayload> action)
            {
                if (action.Target == null)
                {
                    staticAction = action;
                    return;
                }
                target = new WeakReference(action.Target);
                method = action.Method;
            }

            public Action<TPayload> GetAction()
            {
                if (staticAction != null)
                    return staticAction;
                var instance = target.Target;
                return instance == null ? null : (Action<TPayload>)method.CreateDelegate(typeof(Action<TPayload>), instance);
            }
        }
    }
}
