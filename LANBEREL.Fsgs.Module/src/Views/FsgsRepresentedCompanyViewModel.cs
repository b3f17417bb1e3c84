/*
 * View model for editing a represented organisation on top of FsgsCompanyEditViewModel. It allows
 * server registration, sets up the add and remove connection commands, and publishes an event that
 * gives this module's save action and validation to whichever subscriber handles
 * SetModuleEditingCompanyActionEvent. Validation checks the connection adapters in stages: the
 * entity rules for each connection, then OKPO duplicates within the list, then duplicates in
 * storage, then the sync server. Each later stage runs only while no error has been found. Saving
 * registers each modified connection through an abonent registration proxy and checks the returned
 * email before the base save runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.Repository.CommonTypes;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.UnitOfWork;
using SresService = LANBEREL.Resources.Common.Text;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Редактируемая модель "Представляемая организация" блока функционирования "Редактирование информации об организации в ФСГС" для ФСГС.
    /// </summary>
    public class FsgsRepresentedCompanyViewModel : FsgsCompanyEditViewModel, IFsgsRepresentedCompanyViewModel
    {

        /// <summary>
        /// All dependencies go unchanged to the base constructor, and this type adds no state of
        /// its own here.
        /// </summary>
        public FsgsRepresentedCompanyViewModel(IEventAggregator eventAggregator, IApplicationState appState,
            IViewModelErrorsInfo errorsInfo, IFsgsOkpoFactory fsgsOkpoFactory, IFsgsTogsFactory fsgsTogsFactory, 
            IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager,
            IFsgsSettingsService settingsService, ICertificateBoxFactory certBoxFactory, IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade, IFsgsConnectionImporter connectionImporter, IFsgsActivitiesSet activitiesSet,
            IVariableResources variableResources, IFsgsSyncService fsgsSyncService, IWcfFactory wcfFactory, 
            ILoggerFacade logger, IFsgsDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
            : base(eventAggregator, appState, errorsInfo, fsgsOkpoFactory, fsgsTogsFactory, hostFactory, certDlgFactory,
            regionManager, settingsService, certBoxFactory, uowService, dalFacade, connectionImporter, activitiesSet, variableResources,
            fsgsSyncService, wcfFactory, logger, departmentDialogFactory, appSettings, dispatcherService)
        {

        }

        /// <summary>
        /// Переопределяется доступность регистрации на сервере для типа модели "представляемая организация"
        /// </summary>
        public override bool CanRegistrateOnServer
        {
            // This is a constant, so registration on the server is offered for this model type no
            // matter what data is entered.
            get { return true; }
        }

        #region Команды

        /// <summary>
        /// Конфигурация команд
        /// </summary>
        protected override void ConfigureCommands()
        {
            // base.ConfigureCommands is not called, so this override sets only these three named
            // entries in the command table.
            _commands["DisplayFsgsDepartments"] = new DelegateCommand<IConnectionAdapter>(DisplayFsgsDepartments);
            
            // Для типа "Представляемая организация" доступно добавление/удаление подключений.
            _commands["AddConnection"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(AddConnection, CanAddConnection));
            // The same command instance is also stored in _removeConnection, so it can be reached
            // without a lookup in the table.
            _removeConnection = new DelegateCommand<IConnectionAdapter>(RemoveConnection, CanRemoveConnection);
            _commands["RemoveConnection"] = _removeConnection;
        }

        protected override bool CanAddConnection()
        {
            // A connection can be added only when every existing adapter has both a department
            // object and a non-empty department code. With no adapters, All returns true, so the
            // first connection can always be added.
            return ConnectionAdapters.All(e => e.FsgsDepartment.IsNotNull() && !e.DepartmentCode.IsNullEmpty());
        }
        
        #endregion

        #region Методы

        /// <summary>
        /// Публикация ивентов
        /// </summary>
        protected override void PublishEvents()
        {
            // The validation lambda passes isCheckDepartment true and leaves isCheckEmail at its
            // default of false, so email rules are filtered out of the validation this event
            // triggers.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Fsgs,
                SaveAction = RunConnectionSave,
                Validation = () => Validate(isCheckDepartment : true)
            });
        }

        /// <summary>
        /// Валидация введенных данных
        /// </summary>
        protected override bool? Validate(bool isCheckEmail = false, bool isCheckDepartment = true)
        {
            // When no connection is needed, the method returns null instead of true or false, so a
            // caller can tell that the check did not apply from a passed check.
            if (ConnectionIsNeeded)
            {
                // Stays true once set, and it gates every later stage, so storage and sync-server
                // lookups run only when the local checks find nothing.
                bool wrongDataFound = false;

                foreach (var adapter in ConnectionAdapters)
                {
                    var connection = adapter.AdaptedItem;
                    // Clear is called on each adapter before any error from this run is written
                    // through its indexer.
                    adapter.Clear();

                    var emailErrors = false;
                    var okpoErrors = false;
                    var departmentErrors = false;

                    // Enterprise Library validation of the entity. FindAll with TagFilter.Ignore
                    // drops the results tagged "Email" or "Department" when those checks are
                    // switched off.
                    var validationResults = Validation.Validate(connection);
                    if (!isCheckEmail)
                    {
                        validationResults = validationResults.FindAll(TagFilter.Ignore, "Email");
                    }
                    if (!isCheckDepartment)
                    {
                        validationResults = validationResults.FindAll(TagFilter.Ignore, "Department");
                    }
                    // Only email, OKPO and department results are mapped to adapter fields and
                    // flags. A failing result under any other tag sets none of the three flags, so
                    // it does not set wrongDataFound.
                    if (!validationResults.IsValid)
                    {
                        var emailResults = validationResults.FindAll(TagFilter.Include, "Email");
                        emailErrors = !emailResults.IsValid;
                        if (emailErrors)
                        {
                            // Only the first email message is shown, even when several email rules
                            // fail.
                            adapter[() => adapter.Email] = emailResults.First().Message;
                        }

                        okpoErrors = validationResults.GetValidationResultsFor(() => connection.Okpo).Any();
                        if (okpoErrors)
                        {
                            adapter[() => adapter.ConectionOkpo] = SresService.InvalidOKPO;
                        }

                        departmentErrors = validationResults.GetValidationResultsFor(() => connection.Department).Any();
                        if (departmentErrors)
                        {
                            adapter[() => adapter.DepartmentCode] = SresService.DepartmentIsNull;
                        }
                    }
                    
                    // The loop does not stop at the first bad adapter, so every adapter gets its
                    // own errors marked. For example, if adapter one has an OKPO error and adapter
                    // two is clean, the flag becomes true on adapter one and stays true.
                    if (!wrongDataFound)
                    {
                        wrongDataFound = emailErrors | okpoErrors | departmentErrors;
                    }
                }

                if (!wrongDataFound)
                {
                    // Adapters are grouped by their OKPO value. For example, the values A, A, B
                    // give a group A of two, and both A adapters are marked as duplicates, while
                    // the B adapter is left untouched.
                    var duplicates = ConnectionAdapters.GroupBy(e => e.ConectionOkpo);
                    foreach (var duplicate in duplicates)
                    {
                        if (duplicate.Count() > 1)
                        {
                            foreach (var adapter in duplicate)
                            {
                                adapter[() => adapter.ConectionOkpo] = SresService.DuplicatesWereFound;
                            }
                            wrongDataFound = true;
                        }
                    }
                }

                if (!wrongDataFound)
                {
                    // The repository queries for all adapters run inside a single unit-of-work
                    // scope, which is disposed after the loop.
                    using (_uowService.GetScope())
                    {
                        foreach (var adapter in ConnectionAdapters)
                        {
                            var connectionQueryParam = new FsgsConnectionQueryParam
                            {
                                Okpo = adapter.ConectionOkpo
                            };

                            var foundConnections = IsCreateMode ? _dalFacade.Repositories.ConnectionRepository.QueryCount(connectionQueryParam)
                                : _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).Count(c => c.Company.Identifier != _editableCompany.Identifier);
                            // In create mode nothing is saved yet, so any stored match is a
                            // duplicate. When editing, the organisation's own stored connections
                            // are left out, so any other match is a duplicate.
                            if (foundConnections > 0)
                            {
                                // This error is written to the shared errors info and sets
                                // wrongDataFound, so a duplicate found in storage shows on screen
                                // and makes the method return false.
                                _errorsInfo[() => adapter.ConectionOkpo] = SresService.DuplicatesWereFound;
                                // The error is set in the shared errors info instead of through
                                // the adapter's indexer, so a property-changed notification is
                                // raised to make bindings read the OKPO error again.
                                RaisePropertyChanged(() => adapter.ConectionOkpo);
                                wrongDataFound = true;
                            }
                        }
                    }
                }

                // The sync-server check runs only for a company that allows sync and has a
                // non-empty sync identifier.
                if (!wrongDataFound && _editableCompany.IsAllowSync && !string.IsNullOrEmpty(_editableCompany.SyncIdentifier))
                {
                    var partners = ConnectionAdapters.Where(a => a.AdaptedItem.SyncConnectionIdentifier.IsNotNull());
                    foreach (var adapter in partners)
                    {
                        var connection = adapter.AdaptedItem;
                        if (connection.SyncConnectionIdentifier.IsNotNull())
                        {
                            // Sets the edited company on the connection entity itself before the
                            // sync service is asked, so the check sees the organisation being
                            // edited.
                            connection.Company = _editableCompany;
                            if (!_fsgsSyncService.IsSaveConnectionAllow(connection))
                            {
                                adapter[() => adapter.Email] = "Подключение с таким Email и другим идентификатором синхронизации уже существует на сервере синхронизации";
                                wrongDataFound = true;
                            }
                        }
                    }
                }

                return !wrongDataFound;
            }
            return null;
        }

        /// <summary>
        /// Сохранение данных подключений.
        /// </summary>
        protected override void RunConnectionSave()
        {
            // Registration happens only when the company has RepresentedBy set. The base save at
            // the end still runs whenever ConnectionIsNeeded was true on entry.
            if (ConnectionIsNeeded)
            {
                if (_editableCompany != null && _editableCompany.RepresentedBy != null)
                {
                    try
                    {
                        // Only adapters flagged as modified are registered again.
                        foreach (var adapter in ConnectionAdapters.Where(t => t.IsModified))
                        {
                            var connection = adapter.AdaptedItem;

                            var thumbPrint = connection.Company.CeoCertificateThumbprint;
                            // Two thumbprints go to the proxy factory: the one from the
                            // connection's company CEO certificate and the one from the
                            // "fsgs:FsgsCertificate" setting.
                            var settingsThumbPrint = _settingsService.GetSetting<string>("fsgs:FsgsCertificate");

                            var requestHostArg = new RequestSOSAbonentIdentifierEventArg(_editableCompany.RepresentedBy);
                            // AbonentIdentifier is read from the argument after Publish returns,
                            // so it is filled in only if a subscriber sets it during Publish.
                            _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(requestHostArg);

                            // A new proxy is created and disposed for each modified connection.
                            using (var proxy = _wcfFactory.CreateAbonentRegServiceProxy(_settingsService.ServerHost, _settingsService.ServerPort,
                                thumbPrint, settingsThumbPrint, false, CERepEntityType.Fsgs_Represented))
                            {
                                var result = proxy.Proxy.RegisterRepresentedFsgsAbonent(new FsgsRepresentedRegData
                                {
                                    Inn = _editableCompany.InnString,
                                    Okpo = connection.Okpo,
                                    DepartmentCode = connection.Department.RegNumber,
                                    OrgName = _editableCompany.Title,
                                    RepresentativeIdentifier = requestHostArg.AbonentIdentifier,
                                    DivisionCode = connection.DepartmentDivisionCode
                                });

                                // The success flag and error message are copied to the adapter
                                // before the success branch, so a failed registration shows the
                                // server's message.
                                adapter.ConnectionRegistered = result.IsSuccess;
                                adapter.AdditionalRegistrationMessage = result.ErrorMessage;

                                if (result.IsSuccess)
                                {
                                    // A successful server registration is treated as done only if
                                    // post-validation of the returned email for this connection
                                    // also passes. Otherwise the adapter is marked as not
                                    // registered and shows the post-validation message.
                                    var postValidation = PostValidation(result.Email, connection.Identifier);
                                    if (postValidation.IsSuccess)
                                    {
                                        adapter.Email = result.Email;
                                        this._logger.Log("Регистрация прошла успешно", Category.Info, Priority.Medium);
                                    }
                                    else
                                    {
                                        adapter.ConnectionRegistered = false;
                                        adapter.AdditionalRegistrationMessage = postValidation.PostValidationMessage;
                                        ConnectionIsNeeded = false; // Для того, чтобы в сообщения об ошибке не выводилось сообщение об ошибке при регистрации
                                        this._logger.Log(postValidation.PostValidationMessage, Category.Info, Priority.Medium);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // The full message is logged and the exception is rethrown with its stack
                        // trace kept. The base save is then skipped, and adapters handled before
                        // the failure keep their new registration state.
                        this._logger.Log(exception.FullMessage(), Category.Exception, Priority.Medium);
                        throw;
                    }
                }


                // This line is reached even if ConnectionIsNeeded was cleared inside the loop,
                // because the flag was checked only on entry.
                base.RunConnectionSave();
            }
        }

        #endregion
        
    }
}
