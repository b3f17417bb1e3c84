/*
 * Backs the services menu: each of five named commands navigates the region
 * inf:ServiceDesctopRegion to a different view through the Prism region manager. The constructor
 * stores its dependencies, creates DialogRequest and then registers the commands.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    internal class ServicesContentViewModel : WithCommandsViewModel, IServicesContentViewModel
    {
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private IHostContentFactory _hostFactory;

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public ServicesContentViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IHostContentFactory hostFactory)
        {
            _regionManager   = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory     = hostFactory;

            DialogRequest = new CanCloseUserDialogRequestt();

            SetupCommands();
        }

#region Setup

        /// <summary>
        /// The command table is cleared first, so this setup leaves exactly five keys: Balance,
        /// ContractorsCheckResources, InnIndividual, PersonalArea and StatementPart; each command
        /// just calls its handler.
        /// </summary>
        private void SetupCommands()
        {
            _commands.Clear();
            _commands["Balance"] = new DelegateCommand(() =>
            {
                HandleBalanceCommand();
            });
            _commands["ContractorsCheckResources"] = new DelegateCommand(() =>
            {
                HandleContractorsCheckCommand();
            });
            _commands["InnIndividual"] = new DelegateCommand(() =>
            {
                HandleInnIndividualCommand();
            });
            _commands["PersonalArea"] = new DelegateCommand(() =>
            {
                HandlePersonalAreaCommand();
            });
            _commands["StatementPart"] = new DelegateCommand(() =>
            {
                HandleStatementPartCommand();
            });
        }

#endregion

        /// <summary>
        /// The handlers differ only in the target view: StatementPart opens
        /// MainOrderedStatementsView, ContractorsCheckResources opens
        /// ContractorsCheckResourcesView, PersonalArea opens PrivateCabinetsView, InnIndividual
        /// opens ReceivedINNView and Balance opens FinancialReportingListView, all in the same
        /// region.
        /// </summary>
        private void HandleStatementPartCommand()
        {
            // No navigation callback is passed, so this method does not learn whether the
            // navigation succeeded.
            _regionManager.RequestNavigate("inf:ServiceDesctopRegion", ViewNames.MainOrderedStatementsView);
        }

        private void HandleContractorsCheckCommand()
        {
            _regionManager.RequestNavigate("inf:ServiceDesctopRegion", ViewNames.ContractorsCheckResourcesView);
        }

        private void HandlePersonalAreaCommand()
        {
            _regionManager.RequestNavigate("inf:ServiceDesctopRegion", ViewNames.PrivateCabinetsView);
        }

        private void HandleInnIndividualCommand()
        {
            _regionManager.RequestNavigate("inf:ServiceDesctopRegion", ViewNames.ReceivedINNView);
        }

        private void HandleBalanceCommand()
        {
            _regionManager.RequestNavigate("inf:ServiceDesctopRegion", ViewNames.FinancialReportingListView);
        }
    }
}
