// Replacement for Prism 4 (Microsoft.Practices.Prism.Events), which no registry here serves: the
// base of events, holding the subscriptions; a derived event may lock Subscriptions and run its
// own publishing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Identifies one subscription, so that it can be removed.
    /// </summary>
    public class SubscriptionToken
    {
    }

    public interface IEventSubscription
    {
        SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>
        /// What to run for a publish, given the published arguments; null once the subscriber is
        /// gone, and the subscription is then dropped.
        /// </summary>
        Action<object[]> GetExecutionStrategy();
    }

    public abstract class EventBase
    {
        private readonly List<IEventSubscription> _subscriptions = new List<IEventSubscription>();

        /// <summary>
        /// The subscriptions; whoever reads or changes them locks this collection.
        /// </summary>
        protected ICollection<IEventSubscription> Subscriptions
        {
            get { return _subscriptions; }
        }

        protected virtual SubscriptionToken InternalSubscribe(IEventSubscription eventSubscription)
        {
            eventSubscription.SubscriptionToken = new SubscriptionToken();
            lock (Subscriptions)
            {
                Subscriptions.Add(eventSubscription);
            }

            return eventSubscription.SubscriptionToken;
        }

        /// <summary>
        /// Runs every live subscription with <paramref name="arguments"/>, in the order of
        /// subscribing, outside the lock, so that a handler may subscribe or unsubscribe.
        /// </summary>
        protected virtual void InternalPublish(params object[] arguments)
        {
            foreach (var executionStrategy in PruneAndReturnStrategies())
            {
                executionStrategy(arguments);
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (Subscriptions)
            {
                var subscription = Subscriptions.FirstOrDefault(s => s.SubscriptionToken == token);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }

        private List<Action<object[]>> PruneAndReturnStrategies()
        {
            var strategies = new List<Action<object[]>>();
            lock (Subscriptions)
            {
                foreach (var subscription in Subscriptions.ToArray())
                {
                    var strategy = subscription.GetExecutionStrategy();
                    if (strategy == null)
                    {
                        Subscriptions.Remove(subscription);
                    }
                    else
                    {
                        strategies.Add(strategy);
                    }
                }
            }

            return strategies;
        }
    }
}
