/*
 * View model for a company's own self-registration: it edits the company's communication
 * connections, checks their registration numbers and saves them. Setup fills the adapter list from
 * the loaded company data. PublishEvents hands the save, registration and validation delegates to
 * the hosting module. Validate then checks the list in three stages: each connection's own rules,
 * duplicates within the list, and matches already stored in the repository. Changes to
 * ConnectionIsNeeded and connection removals publish ConnectionIsNeedChangedEvent. Removed
 * connections wait in _connectionsToRemove until RunConnectionSave deletes them in the same
 * unit-of-work scope that saves the registered ones.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Common = LANBEREL.Resources.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL.Repositories;
using Pribevio = LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;
using LANBEREL.InfoServiceProxy;

namespace LANBEREL.Pribevio.Module.Views
{
    public class PribevioCompanySelfRegistrationViewModel : PribevioCompanyEditViewModel, IPribevioCompanySelfRegistrationViewModel
    {
        /// <summary>
        /// Adds no state of its own; every dependency goes unchanged to the base edit view model.
        /// </summary>
        public PribevioCompanySelfRegistrationViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IApplicationState appState,
                                                   IViewModelErrorsInfo errorsInfo, IPribevioConnectionImporter connectionImporter, IRegionManager regionManager,
                                                   IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IPribevioActivitiesSet activitiesSet,
                                                   IVariableResources variableResources, IPribevioSettingsService settingsService, ILoggerFacade logger,
                                                   IWcfFactory wcfFactory, IApplicationSettingsService appSettings, IDispatcherService dispatcherService) : base(eventAggregator, uowService, dalFacade, appState,
                                                   errorsInfo, connectionImporter, regionManager, hostFactory, certDlgFactory, activitiesSet, variableResources, settingsService,
                                                   logger, wcfFactory, appSettings, dispatcherService)
        {
        }
        #region PribevioCompanyEditViewModel override members

        /// <summary>
        /// True - требуется передача данных по связи
        /// </summary>
        public override bool ConnectionIsNeeded
        {
            // Getting the value has no side effects; setting it always raises the change
            // notification and publishes the event, even when the value is unchanged.
            get { return _connectionIsNeeded; }
            set
            {
                _connectionIsNeeded = value;
                RaisePropertyChanged(() => ConnectionIsNeeded);
                // The event lists only the adapters marked ConnectionRegistered, the same filter
                // RunConnectionSave uses when it saves.
                _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>()
                                .Publish(new ConnectionIsNeedChangedEvent
                                             {
                                                 IsShowView = value, Connections = _originalConnectionAdapters.Where(a => a.ConnectionRegistered).Select(e => e.AdaptedItem)
                                             });
            }
        }

        public override bool IsAllowEditGeneratedData
        {
            // Always false here, and the setter discards any value assigned to it.
            get { return false; }
            protected set { return; }
        }
        // заглушка для регистрации на сервере юзера при самостоятельной регистрации
        public override bool CanRegistrateOnServer
        {
            // Always true; there is no check behind it.
            get { return true; }            
        }
        protected override void ConfigureCommands()
        {
            // The AddConnection command is wrapped in AutoCanExecuteCommandWrapper. UpdateStatus
            // gets no can-execute predicate, so it is always enabled.
            _commands["AddConnection"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => AddConnection(), CanAddConnection));
            // The remove command is kept in a field so that RunConnectionSave can re-query its
            // CanExecute after the pending removals are cleared.
            _removeCommand = new DelegateCommand<IPribevioConnectionAdapter>(RemoveConnection, CanRemoveConnection);
            _commands["RemoveConnection"] = _removeCommand;
            _commands["UpdateStatus"] = new DelegateCommand(UpdateStatus);
        }

        protected override void RemoveConnection(IPribevioConnectionAdapter adapter)
        {
            // The connection is not deleted here. It is queued and removed from storage only when
            // RunConnectionSave runs with ConnectionIsNeeded true.
            _originalConnectionAdapters.Remove(adapter);
            _connectionsToRemove.Add(adapter.AdaptedItem);
            // The current ConnectionIsNeeded value is republished together with the adapters from
            // the ConnectionAdapters property.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(new ConnectionIsNeedChangedEvent
            {
                IsShowView = _connectionIsNeeded,
                Connections = ConnectionAdapters.Select(e => e.AdaptedItem)
            });
        }
        /// <summary>
        /// Подписка на события
        /// </summary>
        protected override void SubscribeEvents()
        {
            // The subscription is registered with _unSubscriptionActions, so UnSubscribeEvents can
            // undo it once the company is closed.
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x => UnSubscribeEvents(), _unSubscriptionActions);
        }

        /// <summary>
        /// Публикация событий
        /// </summary>
        protected override void PublishEvents()
        {
            // The Validation delegate calls Validate with its default argument, so email addresses
            // are ignored on this path.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.SelfRegisterEdit,
                SaveAction = RunConnectionSave,
                RegistrationAction = OnRegistrationStart,
                Validation = () => Validate()
            });
        }

        public override void Setup(CompanyForEditLoadedEvent parameters)
        {
            base.Setup(parameters);
            // The connection list is filled only after the base setup has finished.
            OnFillConnectionData(parameters.CompanyData);
        }

        private void OnFillConnectionData(CompanyData connectionData)
        {
            // When registration numbers arrive and adapters already exist, the list is reset to
            // the single adapter returned by AddConnection. If no numbers arrive, the list and
            // ConnectionIsNeeded stay as they were.
            if (connectionData.PribevioRegNumbers.Count > 0 && _originalConnectionAdapters.Count() > 0)
            {
                _originalConnectionAdapters.Clear();
                AddConnection();
            }

            bool connectionIsSetted = true;
            foreach (var reg in connectionData.PribevioRegNumbers)
            {
                if (connectionIsSetted)
                {
                    // The first number goes into the first adapter and turns ConnectionIsNeeded
                    // on. Each later number gets a new adapter; for numbers A, B, C that gives
                    // three adapters.
                    _originalConnectionAdapters.First().ConectionRegNumber = reg;
                    ConnectionIsNeeded = true;
                    connectionIsSetted = false;
                }
                else
                {
                    AddConnection().ConectionRegNumber = reg;
                }
            }
        }

        /// <summary>
        /// Returns null when no check applies: for a liquidated or no-choice taxpayer type, or when
        /// no connection is needed. Otherwise it returns true only if every stage passes.
        /// </summary>
        protected override bool? Validate(bool isCheckEmail = false)
        {
            // если компания ликвидирована - тоже нет смысла проверять контакты по связи
            // нет выбора типа плательщика - не проверяем
            if (_editableCompany.TaxpayerType == TaxpayerTypeEnum.LiquidationOnActivity ||
                _editableCompany.TaxpayerType == TaxpayerTypeEnum.NoChoiceIndividual)
            {
                return null;
            }
            if (ConnectionIsNeeded)
            {
                var connectionHasErrors = false;
                foreach (var adapter in _originalConnectionAdapters)
                {
                    // Messages left on the adapter by the previous run are cleared first, so only
                    // errors from this run remain shown.
                    adapter.Clear();
                    bool isRegNumberInvalid = false;
                    var connection = adapter.AdaptedItem;
                    var result = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(connection);
                    if (!isCheckEmail)
                    {
                        // игнорируем email - нужно только форматно-логический контроль
                        result = result.FindAll(TagFilter.Ignore, "Email");
                    }
                    // Only an invalid registration number makes connectionHasErrors true. A result
                    // that fails on other fields alone does not block the later stages.
                    if (!result.IsValid)
                    {
                        isRegNumberInvalid = result.GetValidationResultsFor(() => connection.RegNumber).Any();
                        if (isRegNumberInvalid)
                        {
                            adapter[() => adapter.ConectionRegNumber] = LANBEREL.Resources.Pribevio.Text.InvalidPribevioRegNumber;
                        }
                        if (!connectionHasErrors)
                        {
                            connectionHasErrors = isRegNumberInvalid;
                        }
                    }
                }
                if (!connectionHasErrors)
                {
                    // Adapters are grouped by registration number. With A, A, B, the group A has
                    // two members, so both are marked as duplicates and the result is false.
                    var duplicatedConnections = _originalConnectionAdapters.GroupBy(e => e.ConectionRegNumber);
                    foreach (var adapterWorkDuplicates in duplicatedConnections)
                    {
                        if (adapterWorkDuplicates.Count() > 1)
                        {
                            foreach (var adapter in adapterWorkDuplicates)
                            {
                                adapter[() => adapter.ConectionRegNumber] = Common.Text.DuplicatesWereFound;
                            }
                            connectionHasErrors = true;
                        }
                    }
                }
                if (!connectionHasErrors)
                {
                    // The repository check runs only if both list checks passed, inside a
                    // unit-of-work scope that is not committed because it only reads.
                    using (_uowService.GetScope())
                    {
                        IConnectionRepository repo = _dalFacade.Repositories.ConnectionRepository;
                        foreach (var adapter in _originalConnectionAdapters)
                        {
                            var queryParam = new PribevioConnectionQueryParam
                            {
                                RegNumber = adapter.ConectionRegNumber
                            };
                            long queryCount = IsCreateMode ? repo.QueryCount(queryParam)
                                : repo.Query(queryParam).Count(c => c.Company.Identifier != _editableCompany.Identifier);
                            // При создании будет найден элемент, который сейчас введен
                            // При редактировании - подключения самой редактируемой организации не считаются,
                            // поэтому любое найденное - чужое
                            if (queryCount > 0)
                            {
                                adapter[() => adapter.ConectionRegNumber] = Common.Text.DuplicatesWereFound;
                                connectionHasErrors = true;
                            }
                        }                        
                    }
                }
                return !connectionHasErrors;
            }
            return null;
        }

        protected override void SetEditableConnection()
        {
            using (_uowService.GetScope())
            {
                // Resets to create mode. Setting ConnectionIsNeeded publishes its event while the
                // old adapters are still in the list, before they are replaced.
                IsCreateMode = true;
                ConnectionIsNeeded = false;
                // One new connection is created for the edited company and wrapped as the only
                // adapter, with the second constructor argument set to true.
                var connectionList = new List<IConnection> { _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done() };
                _originalConnectionAdapters.Clear();
                _originalConnectionAdapters.AddRange(connectionList.Select(c => new PribevioConnectionAdapter(c, true)).OfType<IPribevioConnectionAdapter>());
            }

            // UpdateView runs after the unit-of-work scope is disposed.
            UpdateView();
        }

        protected override void RunConnectionSave()
        {
            // The taxpayer types that Validate skips are skipped here too, so nothing is saved or
            // deleted for them.
            if (_editableCompany.TaxpayerType == TaxpayerTypeEnum.LiquidationOnActivity ||
                _editableCompany.TaxpayerType == TaxpayerTypeEnum.NoChoiceIndividual)
            {
                return;
            }
            if (ConnectionIsNeeded)
            {
                // Saves and deletions share one scope and are committed together by a single
                // Commit call.
                using (var scope = _uowService.GetScope())
                {
                    foreach (var con in _originalConnectionAdapters.Where(a => a.ConnectionRegistered))
                    {
                        _dalFacade.Repositories.ConnectionRepository.Save(con.AdaptedItem);
                    }
                    foreach (var removed in _connectionsToRemove)
                    {
                        _dalFacade.Repositories.ConnectionRepository.Delete(removed);
                    }
                    scope.Commit();
                }

                // After a save the records exist, so further checks use the edit rule that leaves
                // the organisation's own connections out.
                IsCreateMode = false;

                // The pending removals are cleared only after a successful commit. Then the remove
                // command's availability is re-evaluated.
                _connectionsToRemove.Clear();
                _removeCommand.RaiseCanExecuteChanged();
            }
        }

        protected override void GetObsever(PropertyChangeObserver changeObserver)
        {
            // Only the adapters present at this call get their registration number and email
            // watched. Adapters added later are not registered here.
            _changeObserver = changeObserver;
            foreach (var adapter in _originalConnectionAdapters)
            {
                _changeObserver.Create(() => adapter.ConectionRegNumber);
                _changeObserver.Create(() => adapter.ConnectionEmail);
            }
        }
        #endregion
    }
}
