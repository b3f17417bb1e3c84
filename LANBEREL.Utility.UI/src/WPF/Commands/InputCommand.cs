using System;
using System.Windows.Input;

namespace LANBEREL.Utility.WPF.Commands
{
    /// <summary>
    /// Command that runs an action, when the optional condition allows it. It does not raise
    /// CanExecuteChanged itself: wrap it in <see cref="AutoCanExecuteCommandWrapper"/> to have the
    /// condition asked again.
    /// </summary>
    public class InputCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public InputCommand(Action execute, Func<bool> canExecute = null)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
