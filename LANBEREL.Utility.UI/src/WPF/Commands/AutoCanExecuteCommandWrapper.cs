using System;
using System.Windows.Input;

namespace LANBEREL.Utility.WPF.Commands
{
    /// <summary>
    /// Passes a command through and has its CanExecute asked again whenever WPF re-queries
    /// commands (after input, focus changes and CommandManager.InvalidateRequerySuggested), so the
    /// owner need not raise CanExecuteChanged when the state it depends on changes.
    /// </summary>
    public class AutoCanExecuteCommandWrapper : ICommand
    {
        private readonly ICommand _command;

        public AutoCanExecuteCommandWrapper(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            _command = command;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
                _command.CanExecuteChanged += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
                _command.CanExecuteChanged -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return _command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _command.Execute(parameter);
        }
    }
}
