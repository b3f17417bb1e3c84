// Replacement for Prism 4 (Microsoft.Practices.Prism.Interactivity.InteractionRequest), which no
// registry here serves: a view model asks its view for an interaction (a dialog) by raising a
// request, and a trigger in the view runs its actions when the request is raised.
using System;
using System.Windows.Interactivity;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; private set; }

        /// <summary>
        /// To be called by the view when the interaction is over.
        /// </summary>
        public Action Callback { get; private set; }
    }

    public class Notification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }

    public class Confirmation : Notification
    {
        public bool Confirmed { get; set; }
    }

    public class InteractionRequest<T> : IInteractionRequest where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        /// <summary>
        /// Raises the request; <paramref name="callback"/> gets the context back when the view
        /// has finished.
        /// </summary>
        public void Raise(T context, Action<T> callback)
        {
            var handler = Raised;
            if (handler != null)
            {
                handler(this, new InteractionRequestedEventArgs(context, () => callback(context)));
            }
        }
    }

    /// <summary>
    /// An event trigger on the Raised event of the request set as its SourceObject.
    /// </summary>
    public class InteractionRequestTrigger : EventTrigger
    {
        protected override string GetEventName()
        {
            return "Raised";
        }
    }
}
