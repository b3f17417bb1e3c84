/*
 * Loads or prepares a company's connection for editing and hands save and validation callbacks to
 * the wider company editor. Setup stores the company, looks up its connection in a read-committed
 * scope and, when none exists, builds a new one and switches to create mode. It then subscribes to
 * company closing and publishes SetModuleEditingCompanyActionEvent carrying RunConnectionSave and
 * Validate. Both callbacks act only when ConnectionIsNeeded is true. That flag starts false in
 * create mode and the user can toggle it, while for an existing connection it stays true because
 * its setter ignores writes outside create mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.CalviNia.Module.Views
{
    internal class CalviNiaCompanyEditViewModel : WithCommandsViewModel, ICalviNiaCompanyEditViewModel
    {
        #region Constructor

        public CalviNiaCompanyEditViewModel(IEventAggregator eventAggregator, ICalviNiaUoWService uowService
                , ICalviNiaDalFacade dalFacade, IViewModelErrorsInfo errorsInfo, IRegionManager regionManager
                , IHostContentFactory hostFactory, IApplicationState appState)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _errorsInfo = errorsInfo;
            _appState = appState;
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
        }

        #endregion

        /// <summary>
        /// Set by Setup; IsOrganization reports false while it is still null.
        /// </summary>
        protected ICompany _editedCompany;
        protected IConnection _editableConnection;
        /// <summary>
        /// SetEditableConnection writes this field directly, so it can change outside create mode
        /// even though the public setter refuses to.
        /// </summary>
        protected bool _connectionIsNeeded;
        protected bool _isCreateMode;
        protected ICalviNiaDalFacade _dalFacade;
        protected ICalviNiaUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected IViewModelErrorsInfo _errorsInfo;
        protected IApplicationState _appState;
        /// <summary>
        /// Filled through the Subscribe overload that takes this list, and emptied by
        /// UnSubscribeEvents.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();
        protected bool _isBusy;

        #region ICalviNiaCompanyEditViewModel

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// The order matters: SetEditableConnection reads _editedCompany, so the company is stored
        /// first. Callbacks are published only after the connection exists. Each call subscribes
        /// again and publishes a new pair of callbacks.
        /// </summary>
        public void Setup(CompanyForEditLoadedEvent parameters)
        {
            IsBusy = true;
            _editedCompany = parameters.Company;
            SetEditableConnection();
            IsReadOnly = parameters.IsReadOnly;
            RaisePropertyChanged(() => IsReadOnly);
            SubscribeEvents();
            PublishEvents();
            IsBusy = false;
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            protected set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// In create mode this lets the user opt in to saving the new connection. For an existing
        /// connection a bound write is dropped and the value stays true.
        /// </summary>
        public bool ConnectionIsNeeded
        {
            get
            {
                return _connectionIsNeeded;
            }

            set
            {
                if (_isCreateMode)
                {
                    _connectionIsNeeded = value;
                    RaisePropertyChanged(() => ConnectionIsNeeded);
                }
            }
        }

        public bool IsCreateMode
        {
            get
            {
                return _isCreateMode;
            }

            protected set
            {
                _isCreateMode = value;
                RaisePropertyChanged(() => IsCreateMode);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }
        #endregion

        public bool IsOrganization
        {
            get
            {
                if (_editedCompany == null)
                {
                    return false;
                }
                else
                {
                    return _editedCompany.TaxpayerType == TaxpayerTypeEnum.Organization;
                }
            }
        }
        #region Private

        private void PublishEvents()
        {
            // The receiver gets delegates bound to this instance, so saving and validating act on
            // this view model's _editableConnection.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>()
                .Publish(new SetModuleEditingCompanyActionEvent
                {
                    ModuleType = ModuleType.CalviNia,
                    SaveAction = RunConnectionSave,
                    Validation = Validate,
                });
        }

        private void SubscribeEvents()
        {
            // When any company closes, every recorded subscription is removed, including this
            // handler's own.
            _eventAggregator.GetEvent<CompanyClosedEvent>()
                .Subscribe(x =>
                {
                    UnSubscribeEvents();
                }, _unSubscriptionActions);
        }

        protected virtual void UnSubscribeEvents()
        {
            // The list is cleared afterwards so a second call does not run the same unsubscribe
            // actions again.
            _unSubscriptionActions.Foreach(UnsubAction => UnsubAction());
            _unSubscriptionActions.Clear();
        }

        private void SetEditableConnection()
        {
            IsCreateMode = false;
            // These defaults assume an existing connection and are reset here so a repeated Setup
            // does not keep the previous company's mode.
            _connectionIsNeeded = true;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
            {
                // Only the first connection matching the company identifier is used; any others
                // are ignored.
                _editableConnection = _dalFacade.Repositories.ConnectionRepository.Query(new CalviNiaConnectionQueryParam() {CompanyIdentifier = _editedCompany.Identifier}).FirstOrDefault();
                if (_editableConnection.IsNull())
                {
                    IsCreateMode = true;
                    _connectionIsNeeded = false;
                    // The new connection is only built here, not saved. It reaches the repository
                    // only through RunConnectionSave once the user sets ConnectionIsNeeded.
                    _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew()
                        .ForCompany(_editedCompany)
                        .Done();
                }
            }
            // Raised by hand because _connectionIsNeeded was set without its setter, and
            // IsOrganization depends on the newly stored company.
            _errorsInfo.Clear();
            RaisePropertyChanged(() => ConnectionIsNeeded);
            RaisePropertyChanged(() => IsOrganization);
        }

        private void RunConnectionSave()
        {
            // With no connection needed nothing is written. After a save IsCreateMode becomes
            // false, which locks ConnectionIsNeeded at its current value.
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

        /// <summary>
        /// Three-valued result: true when the Enterprise Library validator returns no results,
        /// false when it returns any, and null when no connection is needed and there is nothing to
        /// check.
        /// </summary>
        private bool? Validate()
        {
            if (ConnectionIsNeeded)
            {
                var validationResult = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(_editableConnection);
                return validationResult.Any() == false;
            }
            return null;
        }

        /// <summary>
        /// Drops the stored error for one property and raises its change so bindings read the
        /// cleared error.
        /// </summary>
        private void ClearErrorFor(System.Linq.Expressions.Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            RaisePropertyChanged(expression);
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// The explicit and public members both forward to _errorsInfo, so the two views of the
        /// errors always agree.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        public string Error
        {
            get { return _errorsInfo.Error; }
        }

        public string this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #endregion
    }
}
