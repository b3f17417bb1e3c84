using System;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Asks the view to show a user dialog. The view listens to Raised (an InteractionRequestTrigger
    /// with this request as its source) and shows the content with the given button commands.
    /// </summary>
    public class UserDialogRequest : IInteractionRequest
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        /// <summary>
        /// Shows <paramref name="content"/> (a message, input data or a host view).
        /// </summary>
        public void Raise(object content, params CommandInfo[] commands)
        {
            OnRaised(new UserDialogNotification(content, commands));
        }

        /// <summary>
        /// Shows typed <paramref name="content"/>; the same as the object form.
        /// </summary>
        public void Raise<TContent>(TContent content, params CommandInfo[] commands)
        {
            Raise((object)content, commands);
        }

        /// <summary>
        /// Shows the dialog's own content with the given commands.
        /// </summary>
        public void Raise(params CommandInfo[] commands)
        {
            OnRaised(new UserDialogNotification(null, commands));
        }

        protected void OnRaised(UserDialogNotification notification)
        {
            var handler = Raised;
            if (handler != null)
            {
                handler(this, new InteractionRequestedEventArgs(notification, () => { }));
            }
        }
    }
}
