using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Utility.Extensions
{
	/// <summary>
	/// Subscriptions whose removal is collected in a list of unsubscribe actions.
	/// </summary>
	public static class EventSubscriptionExtensions
	{
		/// <summary>
		/// Subscribes the action with a strong reference and adds to
		/// <paramref name="unSubscriptionActions"/> the action that removes this subscription.
		/// </summary>
		public static SubscriptionToken Subscribe<TPayload>(this CompositePresentationEvent<TPayload> targetEvent, Action<TPayload> action, IList<Action> unSubscriptionActions)
		{
			var token = targetEvent.Subscribe(action, true);
			unSubscriptionActions.Add(() => targetEvent.Unsubscribe(token));
			return token;
		}
	}
}
