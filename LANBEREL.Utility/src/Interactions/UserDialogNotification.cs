using System.Collections.Generic;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// What a raised user dialog shows: the content and the commands of its buttons.
    /// </summary>
    public class UserDialogNotification : Notification
    {
        public UserDialogNotification(object content, IEnumerable<CommandInfo> commands)
        {
            Content = content;
            Commands = new List<CommandInfo>(commands ?? new CommandInfo[0]).AsReadOnly();
        }

        public IList<CommandInfo> Commands { get; private set; }
    }
}
