/*
 * Edits the reports-module connection of the company open in the shared company editor. Setup must
 * run first: it takes the company, loads the company's connection or prepares an unsaved new one,
 * and publishes save and validation callbacks for the editor to call later. Both callbacks act
 * only when a connection is needed. For an existing connection that is always the case; for a new
 * one it holds only after the user switches it on, and a completed save ends create mode.
 */
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using IConnection = LANBEREL.Talrefen.DAL.Entities.IConnection;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    /// Настройки подключения РПН в карточке компании: действия сохранения и проверки передаются
    /// общему редактору компании через событие.
    /// </summary>
    internal class TalrefenCompanyEditViewModel : WithCommandsViewModel, ITalrefenCompanyEditViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITalrefenUoWService _uowService;
        private readonly ITalrefenDalFacade _dalFacade;
        private readonly IViewModelErrorsInfo _errorsInfo;
        private ICompany _editedCompany;
        private IConnection _editableConnection;
        private bool _connectionIsNeeded;
        private bool _isCreateMode;

        public TalrefenCompanyEditViewModel(IEventAggregator eventAggregator, ITalrefenUoWService uowService,
            ITalrefenDalFacade dalFacade, IViewModelErrorsInfo errorsInfo)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _errorsInfo = errorsInfo;
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void Setup(CompanyForEditLoadedEvent parameters)
        {
            // The company must be stored before SetEditableConnection, which looks up the
            // connection by the company's Identifier.
            _editedCompany = parameters.Company;
            SetEditableConnection();
            // IsReadOnly is an auto-property, so its change notice has to be raised by hand.
            IsReadOnly = parameters.IsReadOnly;
            RaisePropertyChanged(() => IsReadOnly);
            // The editor gets this module's save and validation as delegates; they read the fields
            // when called, so they work on the connection loaded by the latest Setup.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>()
                .Publish(new SetModuleEditingCompanyActionEvent
                {
                    ModuleType = ModuleType.Talrefen,
                    SaveAction = RunConnectionSave,
                    Validation = Validate,
                });
        }

        public bool ConnectionIsNeeded
        {
            get { return _connectionIsNeeded; }
            set
            {
                // Writes outside create mode are ignored, so an existing connection stays needed,
                // and once a new one is saved the checkbox no longer changes anything.
                if (_isCreateMode)
                {
                    _connectionIsNeeded = value;
                    RaisePropertyChanged(() => ConnectionIsNeeded);
                }
            }
        }

        public bool IsCreateMode
        {
            get { return _isCreateMode; }
            private set
            {
                _isCreateMode = value;
                RaisePropertyChanged(() => IsCreateMode);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public bool IsOrganization
        {
            get { return _editedCompany != null && _editedCompany.TaxpayerType == TaxpayerTypeEnum.Organization; }
        }

        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Существующее подключение открывается на правку; если его нет, создаётся новое,
        /// которое сохраняется только когда пользователь его включит.
        /// </summary>
        private void SetEditableConnection()
        {
            IsCreateMode = false;
            // The field is written directly because the property setter would drop the value now
            // that create mode is off; the change notice is raised by hand below.
            _connectionIsNeeded = true;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
            {
                _editableConnection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new TalrefenConnectionQueryParam { CompanyIdentifier = _editedCompany.Identifier }).FirstOrDefault();
                if (_editableConnection.IsNull())
                {
                    IsCreateMode = true;
                    _connectionIsNeeded = false;
                    // The new connection is only built here, not saved. It starts as not needed,
                    // so closing the card without switching it on stores nothing.
                    _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew()
                        .ForCompany(_editedCompany)
                        .Done();
                }
            }
            _errorsInfo.Clear();
            RaisePropertyChanged(() => ConnectionIsNeeded);
            RaisePropertyChanged(() => IsOrganization);
        }

        private void RunConnectionSave()
        {
            // Nothing is written when no connection is needed. Otherwise the save commits in its
            // own read-committed scope; if Save throws, Commit and the create-mode change are
            // skipped.
            if (ConnectionIsNeeded)
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
                {
                    _dalFacade.Repositories.ConnectionRepository.Save(_editableConnection);
                    scope.Commit();
                }
                IsCreateMode = false;
            }
        }

        private bool? Validate()
        {
            if (ConnectionIsNeeded)
            {
                // Enterprise Library returns the rule failures, and none means valid. The result
                // is null when there is nothing to check, true when the connection is valid, and
                // false when any rule fails.
                return !Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(_editableConnection).Any();
            }
            return null;
        }

        /// <summary>
        /// Error and the indexer answer data-error queries from the shared errors info, which
        /// SetEditableConnection clears when a connection is loaded.
        /// </summary>
        public string Error
        {
            get { return _errorsInfo.Error; }
        }

        public string this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }
    }
}
