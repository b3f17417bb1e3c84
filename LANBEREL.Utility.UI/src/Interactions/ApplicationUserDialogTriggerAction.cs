using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Shows a raised user dialog request. Content that closes itself (the host of a
    /// CanCloseUserDialogRequestt) is shown as it is; anything else becomes the data of Dialog,
    /// whose buttons run the request's commands and then close it. A button the request gives no
    /// command for only closes the dialog.
    /// </summary>
    public class ApplicationUserDialogTriggerAction : TriggerAction<FrameworkElement>
    {
        private static readonly string[] DialogCommandNames = { "utility:OKCommand", "utility:CancelCommand", "utility:CloseCommand" };

        public DataTemplateUserConfirmDialog Dialog { get; set; }

        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            if (args == null)
            {
                return;
            }

            var notification = args.Context as UserDialogNotification;
            var content = args.Context.Content;
            var commands = notification != null ? notification.Commands : new List<CommandInfo>();
            var decorator = new ApplicationWindowDecorator();

            var selfClosing = content as FrameworkElement;
            if (selfClosing is INotifyCanCloseChanged)
            {
                decorator.Decorate(selfClosing);
                return;
            }

            if (Dialog == null)
            {
                return;
            }

            Action close = () =>
            {
                decorator.RemoveDecorator();
                args.Callback();
            };
            foreach (var name in DialogCommandNames.Union(commands.Select(x => x.Name)))
            {
                var info = commands.FirstOrDefault(x => x.Name == name);
                Dialog[name] = new DialogCommand(Dialog, name, info != null ? info.Command : null, close);
            }

            Dialog.DialogData = content;
            decorator.Decorate(Dialog);
        }

        /// <summary>
        /// Runs the dialog's command while the dialog allows it, closing the dialog first.
        /// </summary>
        private class DialogCommand : ICommand
        {
            private readonly DataTemplateUserConfirmDialog _dialog;
            private readonly string _name;
            private readonly ICommand _command;
            private readonly Action _close;

            public DialogCommand(DataTemplateUserConfirmDialog dialog, string name, ICommand command, Action close)
            {
                _dialog = dialog;
                _name = name;
                _command = command;
                _close = close;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return _dialog.CanExecute(_name) && (_command == null || _command.CanExecute(parameter));
            }

            public void Execute(object parameter)
            {
                _close();
                if (_command != null)
                {
                    _command.Execute(parameter);
                }
            }
        }
    }
}
