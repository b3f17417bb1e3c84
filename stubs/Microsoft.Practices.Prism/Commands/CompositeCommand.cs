// Replacement for Prism 4 (Microsoft.Practices.Prism.Commands), which no registry here serves: a
// command that runs the commands registered in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Executable when it has at least one command to run and each of them can execute; runs
    /// them in the order of registering. When it monitors activity, registered commands that are
    /// <see cref="IActiveAware"/> and not active are left out.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _commands = new List<ICommand>();
        private readonly bool _monitorCommandActivity;

        public CompositeCommand()
            : this(false)
        {
        }

        public CompositeCommand(bool monitorCommandActivity)
        {
            _monitorCommandActivity = monitorCommandActivity;
        }

        /// <summary>
        /// Handlers are held strongly in this stub and raised on the calling thread, unlike Prism,
        /// which keeps CanExecuteChanged handlers weakly.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A copy of the registered commands.
        /// </summary>
        public IList<ICommand> RegisteredCommands
        {
            get
            {
                lock (_commands)
                {
                    return _commands.ToList().AsReadOnly();
                }
            }
        }

        /// <summary>
        /// A null command is added before failing on its CanExecuteChanged here, and registering
        /// this command in itself is accepted, unlike Prism, which throws for both.
        /// </summary>
        public virtual void RegisterCommand(ICommand command)
        {
            lock (_commands)
            {
                _commands.Add(command);
            }

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            var activeAware = command as IActiveAware;
            if (_monitorCommandActivity && activeAware != null)
            {
                activeAware.IsActiveChanged += OnRegisteredCommandCanExecuteChanged;
            }

            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_commands)
            {
                removed = _commands.Remove(command);
            }

            if (removed)
            {
                command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
                var activeAware = command as IActiveAware;
                if (_monitorCommandActivity && activeAware != null)
                {
                    activeAware.IsActiveChanged -= OnRegisteredCommandCanExecuteChanged;
                }

                OnCanExecuteChanged();
            }
        }

        public virtual bool CanExecute(object parameter)
        {
            var commands = CommandsToRun();
            return commands.Length > 0 && commands.All(c => c.CanExecute(parameter));
        }

        public virtual void Execute(object parameter)
        {
            foreach (var command in CommandsToRun())
            {
                command.Execute(parameter);
            }
        }

        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private ICommand[] CommandsToRun()
        {
            lock (_commands)
            {
                return _commands.Where(ShouldRun).ToArray();
            }
        }

        private bool ShouldRun(ICommand command)
        {
            var activeAware = command as IActiveAware;
            return !_monitorCommandActivity || activeAware == null || activeAware.IsActive;
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
