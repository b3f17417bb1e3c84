using System.Linq;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// View model with a named command collection. Whenever one of its properties changes, the
    /// Prism commands in the collection raise CanExecuteChanged, so commands whose condition reads
    /// the view model's state are enabled and disabled as that state changes.
    /// </summary>
    public abstract class WithCommandsViewModel : BaseViewModel, IWithCommandsViewModel
    {
        protected ICommandCollection _commands = new CommandCollection();

        /// <summary>
        /// Set while the commands are told to re-query, so a CanExecute that changes a property
        /// does not start the round again.
        /// </summary>
        private bool _requeryingCommands;

        public ICommandCollection Commands
        {
            get { return _commands; }
        }

        protected override void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);

            var commands = _commands;
            if (commands == null || _requeryingCommands)
            {
                return;
            }

            _requeryingCommands = true;
            try
            {
                foreach (var command in commands.Select(x => x.Value).OfType<DelegateCommandBase>().ToList())
                {
                    command.RaiseCanExecuteChanged();
                }
            }
            finally
            {
                _requeryingCommands = false;
            }
        }
    }
}
