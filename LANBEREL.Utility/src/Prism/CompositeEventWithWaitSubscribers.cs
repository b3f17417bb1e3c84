using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Utility.Prism
{
	public class CompositeEventWithWaitSubscribers<TArg> : CompositePresentationEvent<TArg>
	{
		private IDispatcherFacade uiDispatcher;

		private IDispatcherFacade UIDispatcher
		{
			get { return uiDispatcher ?? (uiDispatcher = new DefaultDispatcher()); }
		}

		/// <summary>
		/// Subscribes a delegate to an event with subscription options.
		/// </summary>
		/// <param name="action">Action to invoke when event is fired. by the handler.</param>
		/// <param name="threadOption">Specifies on which thread to receive the delegate callback.</param>
		/// <param name="keepSubscriberReferenceAlive">When using a synchronous subscription, the event maintains a reference to the target object and executes
		/// the delegate if it is not garbage collected. Using a weak reference allows the subscriber to garbage collected if there are no other references to it.
		/// You should verify that your event handler will not cause memory leaks in your application if you keep the subscriber reference alive. Generally, anonymous delegates
		/// or lambda expressions should not be used with <paramref name="keepSubscriberReferenceAlive" /> because the only reference to the delegate is the event and you would not be
		/// able to unsubscribe from the event.
		/// </param>
		/// <param name="filter">Filter to evaluate if the subscriber should receive the event.</param>
		/// <returns>
		/// An <see cref="SubscriptionToken" /> used to unsubscribe from the event.
		/// </returns>
		public override SubscriptionToken Subscribe(Action<TArg> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TArg> filter)
		{
			var actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
			// With no filter, every payload passes; the always-true predicate is held strongly
			// because nothing else references it.
			var filterReference = filter != null ? new DelegateReference(filter, keepSubscriberReferenceAlive) : new DelegateReference(new Predicate<TArg>(param => true), true);
			EventSubscription<TArg> subscription;

			switch (threadOption)
			{
				case ThreadOption.PublisherThread:
					subscription = new EventSubscription<TArg>(actionReference, filterReference);
					break;
				case ThreadOption.BackgroundThread:
					// Background subscribers use the signalling subscription so Publish can wait
					// for them.
					subscription = new BackgroundEventSubscriptionWithSignal<TArg>(actionReference, filterReference);
					break;
				case ThreadOption.UIThread:
					subscription = new DispatcherEventSubscription<TArg>(actionReference, filterReference, UIDispatcher);
					break;
				default:
					subscription = new EventSubscription<TArg>(actionReference, filterReference);
					break;
			}

			return InternalSubscribe(subscription);
		}

		/// <summary>
		/// Publishes the <see cref="CompositePresentationEvent{TPayload}"/>.
		/// </summary>
		/// <remarks>
		/// Subscribers receive events on the thread the ThreadOption specified when they Subscribed.
		/// </remarks>
		/// <param name="arg">Message whose type is <typeparamref name="TArg" />.</param>
		public override void Publish(TArg arg)
		{
			ICollection<Action<object[]>> executionStrategies = new List<Action<object[]>>();
			var asyncSignals = new List<WaitHandle>();

			// Strategies are collected under the lock but run outside it, so handlers can
			// subscribe or unsubscribe without deadlocking on the list.
			lock (Subscriptions)
			{
				foreach (var subscription in Subscriptions.ToArray())
				{
					Action<object[]> executionStrategy;

					if (subscription is BackgroundEventSubscriptionWithSignal<TArg>)
					{
						// Each background subscription gets its own reset event for this one
						// publish.
						ManualResetEvent signal = new ManualResetEvent(false);
						executionStrategy = ((BackgroundEventSubscriptionWithSignal<TArg>)subscription).GetExecutionStrategy(signal);

						// A null strategy means the delegate was collected; its signal is not
						// waited on and the subscription is removed below.
						if (executionStrategy != null)
						{
							asyncSignals.Add(signal);
						}
					}
					else
					{
						executionStrategy = subscription.GetExecutionStrategy();
					}

					if (executionStrategy == null)
					{
						Subscriptions.Remove(subscription);
					}
					else
					{
						executionStrategies.Add(executionStrategy);
					}
				}
			}

			var arguments = new object[] { arg };
			foreach (var executionStrategy in executionStrategies)
			{
				executionStrategy(arguments);
			}

			if (asyncSignals.Any())
			{
				foreach (WaitHandle signal in asyncSignals)
				{
					// Blocks the publishing thread until every background subscriber has set its
					// signal.
					signal.WaitOne();
				}

				foreach (WaitHandle signal in asyncSignals)
				{
					// Handles are closed only after all waits finish.
					signal.Close();
				}
			}
		}
	}
}
