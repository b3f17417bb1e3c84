/*
 * Runs subscriber actions on the thread pool and sets an optional wait handle when the action ends
 * or the filter rejects the payload, so a publisher can block until this subscriber is done.
 */
using System;
using System.Threading;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Utility.Prism
{
	public class BackgroundEventSubscriptionWithSignal<TPayload> : EventSubscription<TPayload>
	{
		public BackgroundEventSubscriptionWithSignal(IDelegateReference actionReference, IDelegateReference filterReference)
			: base(actionReference, filterReference)
		{
		}

		public override void InvokeAction(Action<TPayload> action, TPayload argument)
		{
			InvokeAction(action, argument, null);
		}

		public Action<object[]> GetExecutionStrategy(EventWaitHandle signal)
		{
			var action = Action;
			var filter = Filter;

			// A null return, when either delegate is gone, tells the caller to drop this
			// subscription.
			if (action != null && filter != null)
			{
				return arguments =>
				{
					TPayload argument = default(TPayload);

					if (arguments != null && arguments.Length > 0 && arguments[0] != null)
					{
						argument = (TPayload)arguments[0];
					}

					if (filter(argument))
					{
						InvokeAction(action, argument, signal);
					}
					else if (signal != null)
					{
						// Setting the handle here keeps a waiting publisher from blocking on an
						// action that will never run.
						signal.Set();
					}
				};
			}

			return null;
		}

		private void InvokeAction(Action<TPayload> action, TPayload argument, EventWaitHandle signal)
		{
			ThreadPool.QueueUserWorkItem(
				o =>
					{
						try
						{
							action(argument);
						}
						catch (Exception ex)
						{
							// Errors are traced and not rethrown, so the finally block still sets
							// the handle.
							System.Diagnostics.Trace.TraceError(ex.ToString());
						}
						finally
						{
							// Set only after the action has finished, so Publish resumes only once this
							// subscriber has finished.
							signal?.Set();
						}
					});
		}
	}
}
