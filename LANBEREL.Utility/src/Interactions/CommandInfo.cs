using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// A command offered by a user dialog under the name of the dialog button it drives, such as
    /// "utility:OKCommand".
    /// </summary>
    public class CommandInfo
    {
        public CommandInfo(string name, ICommand command)
        {
            Name = name;
            Command = command;
        }

        public string Name { get; private set; }

        public ICommand Command { get; private set; }

        public static CommandInfo GetInfo(string name, Action action)
        {
            return new CommandInfo(name, new DelegateCommand(action));
        }

        /// <summary>
        /// The action gets the dialog's command parameter, such as the text of an input dialog.
        /// </summary>
        public static CommandInfo GetInfo<T>(string name, Action<T> action)
        {
            return new CommandInfo(name, new DelegateCommand<T>(action));
        }

        /// <summary>
        /// As above; the button is enabled only while <paramref name="canExecute"/> allows the parameter.
        /// </summary>
        public static CommandInfo GetInfo<T>(string name, Action<T> action, Func<T, bool> canExecute)
        {
            return new CommandInfo(name, new DelegateCommand<T>(action, canExecute));
        }
    }
}
