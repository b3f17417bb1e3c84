using System;
using System.Windows.Input;

namespace LANBEREL.Utility.WPF.Commands
{
    /// <summary>
    /// Passes a command through but drops an execution that follows the previous one within the
    /// system double-click time, so a double click on a button runs the command once.
    /// </summary>
    public class AntiClickerCommandWrapper : ICommand
    {
        private readonly ICommand _command;
        private DateTime _lastExecution = DateTime.MinValue;

        public AntiClickerCommandWrapper(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            _command = command;
        }

        public event EventHandler CanExecuteChanged
        {
            add { _command.CanExecuteChanged += value; }
            remove { _command.CanExecuteChanged -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            var now = DateTime.UtcNow;
            if ((now - _lastExecution).TotalMilliseconds < System.Windows.Forms.SystemInformation.DoubleClickTime)
            {
                return;
            }

            _lastExecution = now;
            _command.Execute(parameter);
        }
    }
}
