/*
 * Backs the pass-reporting view with one command that asks the header to switch to the contractors
 * check part. The constructor builds that command into a fresh CommandCollection and exposes it
 * through Commands. When executed, the command publishes a HeaderNavigationEvent on the injected
 * event aggregator and leaves the navigation to whoever subscribes.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Utility.Collections;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Services.Module.Views
{
    public class PassReportingViewModel : BaseViewModel, IPassReportingViewModel
    {
        #region Поля
        protected IEventAggregator _eventAggregator;
        protected IApplicationState _appState;
        protected ICommandCollection _commands;
        #endregion

        public PassReportingViewModel(IEventAggregator eventAggregator, IApplicationState appState)
        {
            _eventAggregator = eventAggregator;
            _appState = appState;
            // Конфигурирование комманд

            ConfigureCommands();
        }

        #region IPassReportingViewModel Members

        /// <summary>
        /// Replacing the collection raises PropertyChanged so bound commands are read again. The
        /// constructor writes the field directly, before any binding exists.
        /// </summary>
        public ICommandCollection Commands
        {
            get
            {
                return _commands;
            }
            set
            {
                _commands = value;
                RaisePropertyChanged(() => Commands);
            }
        }
        #endregion

        #region Вспомогательные методы
        private void ConfigureCommands()
        {
            // Each call builds a new collection, dropping any commands set earlier, and the event
            // aggregator is read only when the command executes.
            _commands = new CommandCollection();

            // Publishes a header navigation request for the contractors check part with the flag set
            // to true.
            // Navigation itself is handled by the subscribers.
            _commands["ToContractorsCheckPart"] =
                new DelegateCommand(() => _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ContractorsCheckPart, true)));
        }
        #endregion
    }
}
