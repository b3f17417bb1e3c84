// Replacement for Prism 4 (Microsoft.Practices.Prism.Events), which no registry here serves: the
// event with a payload of one type, delivered on the publishing thread, the window thread or a
// pool thread.
using System;
using System.Linq;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private IDispatcherFacade _uiDispatcher;

        private IDispatcherFacade UIDispatcher
        {
            get { return _uiDispatcher ?? (_uiDispatcher = new DefaultDispatcher()); }
        }

        /// <summary>
        /// On the publishing thread; the subscriber is held weakly.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// Subscribes <paramref name="action"/>. Unless <paramref name="keepSubscriberReferenceAlive"/>,
        /// the action and the filter are held weakly and the subscription ends when their target
        /// is collected. Without a filter every payload is delivered.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            IDelegateReference filterReference = filter == null
                ? new DelegateReference(new Predicate<TPayload>(payload => true), true)
                : new DelegateReference(filter, keepSubscriberReferenceAlive);

            EventSubscription<TPayload> subscription;
            switch (threadOption)
            {
                case ThreadOption.UIThread:
                    subscription = new DispatcherEventSubscription<TPayload>(actionReference, filterReference, UIDispatcher);
                    break;
                case ThreadOption.BackgroundThread:
                    subscription = new BackgroundEventSubscription<TPayload>(actionReference, filterReference);
                    break;
                default:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference);
                    break;
            }

            return InternalSubscribe(subscription);
        }

        public virtual void Publish(TPayload payload)
        {
            InternalPublish(new object[] { payload });
        }

        /// <summary>
        /// Removes the first subscription of this very delegate (same target and method).
        /// </summary>
        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                var subscription = Subscriptions.OfType<EventSubscription<TPayload>>().FirstOrDefault(s => s.Action == subscriber);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }
    }
}
