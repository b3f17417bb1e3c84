using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Utility.Extensions.Prism
{
	/// <summary>
	/// Lets an IPracticesEventHandler subscribe directly; each event calls its Handle method.
	/// </summary>
	public static class EventAggregatorExtensions
	{
		/// <summary>
		/// Subscribes a delegate to an event that will be published on the calling thread.
		/// </summary>
		/// <remarks>
		/// Calling this method will set keepSubscriberReferenceAlive to true. 
		/// This will keep the passed subscriber instance alive by maintaining a strong reference to it.
		/// The typical usage for this overload is for static subscription scenarios, where the 
		/// lifetime of the subscriber is the same as the entire lifetime of the application.
		/// By calling this method with ThreadOption set to ThreadOption.PublisherThread, the subscriber  
		/// will receive the event on the thread that published the event.
		/// </remarks>
		/// <param name="handler">Handler to invoke when event is fired.</param>
		/// <returns>
		/// An <see cref="SubscriptionToken" /> used to unsubscribe from the event.
		/// </returns>
		public static SubscriptionToken Subscribe<TPayload>(this CompositePresentationEvent<TPayload> targetEvent, IPracticesEventHandler<TPayload> handler)
		{
			// The handler is held by a strong reference, so it stays alive until unsubscribed.
			return targetEvent.Subscribe(x => handler.Handle(x), true);
		}

		/// <summary>
		/// Subscribes a delegate to an event with subscription options.
		/// </summary>
		/// <param name="handler">Handler to invoke when event is fired.</param>
		/// <param name="threadOption">Specifies on which thread to receive the delegate callback.</param>
		/// <returns>
		/// An <see cref="SubscriptionToken" /> used to unsubscribe from the event.
		/// </returns>
		public static SubscriptionToken Subscribe<TPayload>(this CompositePresentationEvent<TPayload> targetEvent, IPracticesEventHandler<TPayload> handler, ThreadOption threadOption)
		{
			// The reference is kept alive for any thread option, so the handler is never collected
			// while subscribed.
			return targetEvent.Subscribe(x => handler.Handle(x), threadOption, true);
		}
	}
}
