/*
 * Prism event types for the splash screen. Each is published and subscribed through
 * IEventAggregator.GetEvent<T>() with its matching payload class.
 */
namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    using Microsoft.Practices.Prism.Events;

    public class ErrorOccurredEvent : CompositePresentationEvent<ErrorOccurredEventArgs>
    {
    }

    public class ProcessStateChangedEvent : CompositePresentationEvent<ProcessStateChangedEventArgs>
    {
    }

    public class SkipProcessEvent : CompositePresentationEvent<SkipProcessEventArgs>
    {
    }

    public class MessageChangedEvent : CompositePresentationEvent<MessageChangedEventArgs>
    {
    }
}
