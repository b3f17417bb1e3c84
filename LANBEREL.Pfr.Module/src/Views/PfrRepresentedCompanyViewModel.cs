/*
 * Edits a company that is represented by another organisation in its pension fund connections. It
 * validates each connection, registers changed or unregistered ones on the remote registration
 * service, and only then leaves the saving to the base class. PublishEvents hands
 * RunConnectionSave and Validate to subscribers as delegates. Both methods walk the shared
 * _originalConnectionAdapters list and report problems by writing messages into each adapter's
 * per-property error indexer. ConnectionIsNeeded gates both methods, and a failed
 * post-registration check clears it so that the base save does not run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pfr.Module.Views
{
    public class PfrRepresentedCompanyViewModel : PfrCompanyEditViewModel, IPfrRepresentedCompanyViewModel
    {

        public PfrRepresentedCompanyViewModel(IEventAggregator eventAggregator, IPfrUoWService uowService,
            IPfrDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo,
            IRegionManager regionManager, IHostContentFactory hostFactory, IPfrDepCodeFactory pfrDepCodeFactory,
            IPfrRegNumberFactory pfrRegNumberFactory, ICertificateBoxFactory certBoxFactory,
            IPfrSettingsService settingsService, ICertStoreDialogFactory certDlgFactory,
            IPfrConnectionImporter connectionImporter, IPfrActivitiesSet activitiesSet,
            IVariableResources variableResources, IPfrSyncService pfrSyncService, IWcfFactory wcfFactory,
            ILoggerFacade logger, IPfrDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService,
            IPfrDepartmentUpdater departmentUpdater) :
            base(
                eventAggregator, uowService, dalFacade, appState, errorsInfo, regionManager, hostFactory,
                pfrDepCodeFactory, pfrRegNumberFactory, certBoxFactory, settingsService, certDlgFactory, connectionImporter,
                activitiesSet, variableResources, pfrSyncService, wcfFactory, logger, departmentDialogFactory, appSettings,
                dispatcherService, departmentUpdater)
        {
        }



        /// <summary>
        /// Returns true whatever the state of the company or its connections.
        /// </summary>
        public override bool CanRegistrateOnServer
        {
            get { return true; }
        }


        /// <summary>
        /// Another connection may be added only when every existing one is complete. In create mode
        /// the email is not required, because it arrives from registration. For example, an adapter
        /// with a department and code but an empty email passes in create mode and fails in edit
        /// mode. An empty list passes in both modes, since All returns true for no items.
        /// </summary>
        protected override bool CanAddConnection()
        {
            if(IsCreateMode)
            {
                // Все обязательные поля подключения
                return _originalConnectionAdapters.All(
                    e => e.PfrDepartment.IsNotNull() && !e.DepartmentCode.IsNullEmpty());
            }
            return _originalConnectionAdapters.All(
                e =>
                    e.PfrDepartment.IsNotNull() && !e.DepartmentCode.IsNullEmpty() && !e.Email.IsNullEmpty());
        }

        [Localizable(false)]
        protected override void PublishEvents()
        {
            // The published event carries this view model's save and validation methods, tagged
            // with ModuleType.Pfr.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>()
                .Publish(
                    new SetModuleEditingCompanyActionEvent
                        {ModuleType = ModuleType.Pfr, SaveAction = RunConnectionSave, Validation = Validate});
        }

        /// <summary>
        /// Метод сохранения
        /// </summary>
        protected override void RunConnectionSave()
        {
            // Nothing is registered or saved unless a connection is needed.
            if(ConnectionIsNeeded)
            {
                // Registration runs only for a company that has a representative; without one,
                // control goes straight to the base save check below.
                if(_editableCompany != null && _editableCompany.RepresentedBy != null)
                {

                    // Регистрация каждого представленного пенсионного фонда
                    try
                    {
                        // Only adapters that were changed or never registered are sent, so
                        // unchanged registered connections are not registered again on a repeated
                        // save.
                        foreach(
                            var connectionAdapter in
                                _originalConnectionAdapters.Where(c => c.IsModified || !c.ConnectionRegistered))
                        {
                            var connection = connectionAdapter.AdaptedItem;
                            // Берем отпечаток сертифика - подписанта,
                            // он нужен для соединения со службой регистрации
                            var RepresentedToutThumbprint = EditableCompany.CeoCertificateThumbprint;
                            // Отпечаток сертификата ПФР. Хранится в настройках
                            var PfrCertThumbprint = _settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");

                            // Определяем идентификатор клиента в службе отправки сообщений(СОС)
                            var sos = new RequestSOSAbonentIdentifierEventArg(_editableCompany.RepresentedBy);
                            // After Publish returns, sos.AbonentIdentifier is read from the same
                            // argument object, so a subscriber is expected to fill it during
                            // publishing; it is sent below as RepresentativeIdentifier.
                            _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(sos);
                            // Заменяет дополнительное отделение, если новое указано в качестве основного
                            // Иначе - устанавливает его в качестве основного.
                            ReplaceAdditionalDepartment(connectionAdapter);
                            // A new proxy is built for each adapter, using the CEO certificate
                            // thumbprint and the PFR certificate thumbprint from settings, and it
                            // is disposed at the end of each iteration.
                            using(var regService = _wcfFactory.CreateAbonentRegServiceProxy(_settingsService.PfrServerHost,
                                _settingsService.PfrServerPort, RepresentedToutThumbprint,
                                PfrCertThumbprint, false,
                                CERepEntityType.RepresentedPfr).Proxy)
                            {
                                // ReplaceAdditionalDepartment has already run, so the main and
                                // additional departments sent here reflect any swap it made. The
                                // additional code is null when no additional department is set.
                                var reg_res = regService.RegisterRepresentedPfrAbonent(new PfrRepresentedRegData
                                {
                                    RegNumber = connection.RegistrationNumber,
                                    RepresentativeIdentifier = sos.AbonentIdentifier,
                                    Inn = _editableCompany.InnString,
                                    DepartmentCode = connection.MainPfrDepartment.PFRCode,
                                    OrgName = _editableCompany.Title,
                                    AdditionalDepartmentCode =
                                        connection.AdditionalPfrDepartment != null
                                            ? connection.AdditionalPfrDepartment.PFRCode : null
                                });
                                // Both fields are overwritten from the service reply, so a failed
                                // reply clears the registered flag and shows the service's error
                                // message.
                                connectionAdapter.ConnectionRegistered = reg_res.IsSuccess;
                                connectionAdapter.AdditionalRegistrationMessage = reg_res.ErrorMessage;
                                
                                if (reg_res.IsSuccess)
                                {
                                    // The email issued by the service is checked against this
                                    // connection's identifier before it is stored on the adapter.
                                    var postRegValidationResult = PostValidation(reg_res.Email, connection.Identifier);
                                    if (postRegValidationResult.IsSuccess)
                                    {
                                        connectionAdapter.Email = reg_res.Email;
                                        _logger.Log("Регистрация прошла успешно", Category.Info,
                                            Priority.Medium );
                                    }
                                    else
                                    {
                                        // On a failed check the registration is marked as not done
                                        // and ConnectionIsNeeded is cleared, which skips
                                        // base.RunConnectionSave below. The remaining adapters in
                                        // the loop are still sent to the service.
                                        connectionAdapter.ConnectionRegistered = false;
                                        connectionAdapter.AdditionalRegistrationMessage =
                                            postRegValidationResult.PostValidationMessage;
                                        ConnectionIsNeeded = false;  // Отменили обновление подключения
                                        _logger.Log(postRegValidationResult.PostValidationMessage, Category.Info,
                                            Priority.Medium);
                                    }
                                }
                            }
                        } 
                        // Reached only when every adapter has been processed without an exception.
                        UpdateFilter();
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        // The exception is logged with its full message and rethrown, so neither
                        // UpdateFilter nor the base save runs.
                        throw;
                    }
                }
                // Checked again because a failed post-registration check inside the loop may have
                // cleared the flag.
                if(ConnectionIsNeeded)
                {
                    base.RunConnectionSave();
                }
            }                 
        }


        /// <summary>
        /// Returns null when no connection is needed; otherwise it returns true only if every stage
        /// passes. The stages run in this order: field validation, duplicate emails (edit mode
        /// only), duplicate registration numbers, uniqueness in the database, and the
        /// synchronization server. Each stage after the email check runs only if no error has been
        /// found so far.
        /// </summary>
        [Localizable(false)]
        protected override bool? Validate()
        {
            if(ConnectionIsNeeded)
            {
                var hasError = false;
                // Провека на обязательное наличие полей
                foreach(var adapter in _originalConnectionAdapters)
                {
                    // The adapter's earlier messages are cleared first, so each run reports only
                    // current problems.
                    var connection = adapter.AdaptedItem;
                    // Очищаем старые ошибки валидации
                    adapter.Clear();

                    // Флаги ошибок рег. номера и адреса электронной почты
                    var emailRegErr = false;
                    var regNumErr = false;
                    var isDepErr = false;

                    // Runs the Enterprise Library validators declared for the connection entity.
                    var r = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(connection);

                    // In create mode, or for an adapter marked IsEmptyCreated, results tagged
                    // Email are dropped, since the email is issued at registration.
                    if(IsCreateMode || adapter.IsEmptyCreated)
                    {
                        // При создании нового подключения e-mail не проверяется
                        // Он будет получен после регистрации
                        r = r.FindAll(TagFilter.Ignore, "Email");
                    }

                    // Only the registration number, email and main department are mapped to
                    // adapter messages; a failure on any other property leaves hasError unchanged.
                    if(!r.IsValid)
                    {
                        regNumErr = r.GetValidationResultsFor(() => connection.RegistrationNumber).Any();
                        if(regNumErr)
                        {
                            adapter[() => adapter.ConectionRegNumber] = LANBEREL.Resources.Pfr.Text.InvalidPfrRegNumber;
                        }
                        emailRegErr = r.GetValidationResultsFor(() => connection.Email).Any();
                        if(emailRegErr)
                        {
                            adapter[() => adapter.Email] = LANBEREL.Resources.Infrastructure.Text.WrongEmail;
                        }
                        isDepErr = r.GetValidationResultsFor(() => connection.MainPfrDepartment).Any();
                        if(isDepErr)
                        {
                            adapter[() => adapter.DepartmentCode] = LANBEREL.Resources.Common.Text.DepartmentIsNull;
                        }
                    }
                    if(!hasError)
                    {
                        // Once true, hasError is never reset, so one failing adapter makes the
                        // whole result false.
                        hasError = regNumErr || emailRegErr || isDepErr;
                    }
                }

                // запрет подключения пфр с одинаковым Email
                if(!IsCreateMode)
                {
                    // Every member of a group with two or more entries gets the duplicate message.
                    // For example, adapters with emails x, x and y mark both x adapters and set
                    // hasError.
                    var connectionsGroupedByEmail = _originalConnectionAdapters.GroupBy(e => e.Email);
                    foreach(var group in connectionsGroupedByEmail)
                    {
                        if(group.Count() > 1)
                        {
                            foreach(var item in group)
                            {
                                item[() => item.Email] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                            }
                            hasError = true;
                        }
                    }
                }

                if(!hasError)
                {
                    // Registration numbers are checked the same way, but only if no earlier error
                    // was found.
                    var connectionsGroupedByRegNumber = _originalConnectionAdapters.GroupBy(e => e.ConectionRegNumber);
                    foreach(var group in connectionsGroupedByRegNumber)
                    {
                        if(group.Count() > 1)
                        {
                            foreach(var item in group)
                            {
                                item[() => item.ConectionRegNumber] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                            }
                            hasError = true;
                        }
                    }
                }

                // Проверка на дубликат подключения(организация-email уже есть в базе)
                if(!hasError)
                {
                    // The repository lookups run inside a new unit-of-work scope opened with
                    // RequiresNew.
                    using(_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                        foreach(var adapter in _originalConnectionAdapters)
                        {
                            // A connection the repository reports as not unique gets the duplicate
                            // message on both its email and its registration number.
                            var nonUnique = !connectionRepository.IsUniqueConnection(adapter.AdaptedItem);
                            if(nonUnique)
                            {
                                adapter[() => adapter.Email] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                                adapter[() => adapter.ConectionRegNumber] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                                hasError = true;
                            }
                        }
                    }
                }

                // The synchronization server is asked only when everything so far is valid, the
                // company allows sync and the company has a sync identifier.
                if(!hasError                                        // нет ошибки в валидации
                    && _editableCompany.IsAllowSync                 // разрешена синхронизация
                    && !_editableCompany.SyncIdentifier.IsNullEmpty()// имеется идентификатор синхронизации организации
                    )
                {
                    // Only connections that have their own sync identifier are checked against the
                    // server.
                    foreach(var adapter in _originalConnectionAdapters.Where(a => a.AdaptedItem.SyncIdentifier.IsNotNull()))
                    {
                        var connection = adapter.AdaptedItem;
                        if(connection.SyncIdentifier.IsNotNull())
                        {
                           // The connection is linked to the edited company before the server
                           // check, so the check sees that company.
                           connection.Company= _editableCompany;
                            if(!_pfrSyncService.IsSaveConnectionAllow(connection))
                            {
                                adapter[() => adapter.Email] = "Подключение с таким Email уже существует для другого подключения на сервере синхронизации";
                                hasError = true;
                            }
                        }
                    }
                }
                return !hasError;
            }
            // Null means no connection needed, which is distinct from a failed validation.
            return null;
        }
    }
}
