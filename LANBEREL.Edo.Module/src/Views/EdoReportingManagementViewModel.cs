/*
 * View model for an EDO page that switches the "edo:ContentPanelRegion" between a message-sending
 * view and a document exchanges list. The switch is driven by the SelectedPart property, by two
 * named commands, and by events from the event aggregator. The constructor wires the commands,
 * subscribes to the events, then loads the available, non-archived companies. Opening the
 * documents list also queries connections and publishes a documents filter built from their
 * identifiers, after the navigation call. A SelectEdoPagePartEvent only updates the selection,
 * while a counters-recalc event re-runs the documents-list step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEnums;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEvents;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.DAL.Helpers;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public class EdoReportingManagementViewModel : WithCommandsViewModel, IEdoReportingManagementViewModel
    {
        /// <summary>
        /// Backing field, which OnSelectEdoPagePart writes directly so that an event-driven
        /// selection does not trigger navigation.
        /// </summary>
        private EdoPagePartsNames _selectedPart;
        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;

        protected IEnumerable<ICompany> _companies;
        protected IInfrastructureUoWService _uowService;
        protected IInfrastructureDalFacade _dalFacade;
        private IEdoUoWService _edoUowService;
        private IEdoDalFacade _edoDalFacade;

        public EdoReportingManagementViewModel(IRegionManager regionManager, IEventAggregator eventAggregator,
            IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, IEdoUoWService edoUowService, IEdoDalFacade edoDalFacade)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _edoDalFacade = edoDalFacade;
            _edoUowService = edoUowService;

            // Commands and subscriptions are set up before the data load, whose failures are
            // swallowed, so they exist even if loading fails.
            ConfigureCommands();
            SubscribeEvents();

            LoadDataFromRepository();
        }

        public IEnumerable<ICompany> Companies
        {
            get { return _companies; }
            set
            {
                _companies = value;
                RaisePropertyChanged(() => Companies);
            }
        }

        public EdoPagePartsNames SelectedPart
        {
            get { return _selectedPart; }
            set
            {
                _selectedPart = value;
                RaisePropertyChanged(() => SelectedPart);
                // There is no equality check here, so assigning the same part again navigates
                // again.
                NavigateToSelectedPart();
            }
        }

        private void ConfigureCommands()
        {
            _commands["ToSendMessage"] = new DelegateCommand(HandleSendMessage);
            _commands["ToDocumentsList"] = new DelegateCommand(HandleToDocumentsList);
        }

        private void HandleSendMessage()
        {
            _regionManager.NavigateView<SendMessageView>("edo:ContentPanelRegion");
            // Published after navigation, carrying the CreateNew view mode.
            _eventAggregator.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { ViewMode = LANBEREL.FormInfrastructure.ViewMode.CreateNew });
        }

        private void HandleToDocumentsList()
        {
            _regionManager.NavigateView<EdoExchangesListView>("edo:ContentPanelRegion");

            // The scope is opened with the Suppress option and wraps both the connection query and
            // the filter publication.
            using (_edoUowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var connections = _edoDalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam()
                {
                    IsArchive = false,
                    IsAvailable = true
                });
                // The filter holds the string form of each matched connection identifier; with
                // connections 7 and 9 it holds "7" and "9", and with none it holds an empty list.
                var filter = new DocumentsFilterArgs(new EdoDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    ShownDocuments = true
                }, true);

                _eventAggregator.GetEvent<EdoDocumentsFilterChangedEvent>().Publish(filter);
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SelectEdoPagePartEvent>().Subscribe(OnSelectEdoPagePart);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(HandleCountersRecalc);
        }

        private void OnSelectEdoPagePart(EdoPagePartsNames arg)
        {
            // The guard skips PropertyChanged when the part is unchanged; unlike the property
            // setter, it never calls NavigateToSelectedPart.
            if (_selectedPart != arg)
            {
                _selectedPart = arg;
                RaisePropertyChanged(() => SelectedPart);
            }
        }

        private void HandleCountersRecalc(TreesCountersRecalsEvent arg)
        {
            // Any recalc event re-navigates to the documents list and republishes a freshly
            // queried filter, whatever part is selected.
            HandleToDocumentsList();
        }

        private void LoadDataFromRepository()
        {
            // Any exception leaves Companies at its previous value (null after construction), and
            // no PropertyChanged is raised.
            try
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    // ToList materializes the query while the scope is still open.
                    Companies = _dalFacade.Repositories.CompaniesRepository
                        .Query(new CompanyQueryParam() { IsAvailable = true, IsArchive = false })
                        .ToList();
                }
            }
            catch (Exception)
            {
            }
        }

        private void NavigateToSelectedPart()
        {
            // Parts other than these two cause no navigation.
            switch (_selectedPart)
            {
                case EdoPagePartsNames.DocumentsListPart:
                    HandleToDocumentsList();
                    break;
                case EdoPagePartsNames.SendMessagePart:
                    HandleSendMessage();
                    break;
            }
        }
    }
}
