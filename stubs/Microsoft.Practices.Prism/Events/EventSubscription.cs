// Replacement for Prism 4 (Microsoft.Practices.Prism.Events), which no registry here serves: a
// subscription, and its kinds that deliver on the window thread or on a pool thread.
using System;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Delivers on the publishing thread when the filter lets the payload through.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        private readonly IDelegateReference _actionReference;
        private readonly IDelegateReference _filterReference;

        public EventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
        {
            _actionReference = actionReference;
            _filterReference = filterReference;
        }

        /// <summary>
        /// The subscriber, or null once a weakly held one is collected.
        /// </summary>
        public Action<TPayload> Action
        {
            get { return (Action<TPayload>)_actionReference.Target; }
        }

        public Predicate<TPayload> Filter
        {
            get { return (Predicate<TPayload>)_filterReference.Target; }
        }

        public SubscriptionToken SubscriptionToken { get; set; }

        public virtual Action<object[]> GetExecutionStrategy()
        {
            var action = Action;
            var filter = Filter;
            if (action == null || filter == null)
            {
                return null;
            }

            return arguments =>
            {
                var argument = arguments != null && arguments.Length > 0 && arguments[0] != null
                    ? (TPayload)arguments[0]
                    : default(TPayload);
                if (filter(argument))
                {
                    InvokeAction(action, argument);
                }
            };
        }

        public virtual void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            action(argument);
        }
    }

    /// <summary>
    /// Delivers through the dispatcher given, without waiting.
    /// </summary>
    public class DispatcherEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly IDispatcherFacade _dispatcher;

        public DispatcherEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, IDispatcherFacade dispatcher)
            : base(actionReference, filterReference)
        {
            _dispatcher = dispatcher;
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            _dispatcher.BeginInvoke(action, argument);
        }
    }

    /// <summary>
    /// Delivers on a pool thread, without waiting.
    /// </summary>
    public class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        public BackgroundEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
            : base(actionReference, filterReference)
        {
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            ThreadPool.QueueUserWorkItem(state => action(argument));
        }
    }
}
