/*
 * Loads a company's mail-exchange flag from its stored connection when the company is opened for
 * editing, and writes it back once changes complete outside view mode. Two events feed this class:
 * ConnectionIsNeedChangedEvent supplies the connection to save and whether mail settings are
 * shown, and SetCanSendExchangeEvent can overwrite the flag directly. The save therefore uses the
 * connection last published by that event, not the one queried on load. Each repository access
 * runs inside its own unit-of-work scope, and only the save path commits.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using System.Linq;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.Module.Views
{
    internal class EdoCompanyMailSettingsViewModel : CompanyMailSettingsViewModel, IEdoCompanyMailSettingsViewModel
    {
        #region Fields

        protected IEdoUoWService _uowService;
        protected IEdoDalFacade _dalFacade;

        #endregion fields

        #region Constructors

        public EdoCompanyMailSettingsViewModel(IEventAggregator eventAggregator, IEdoUoWService uowService, IEdoDalFacade dalFacade)
            : base(eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        #endregion constructors

        #region Override

        protected override void OnLoad(CompanyForEditLoadedEvent arg)
        {
            using (_uowService.GetScope())
            {
                IConnection connection = _dalFacade.Repositories.ConnectionRepository.Query(
                        new EdoConnectionQueryParam() { CompanyIdentifiers = new Guid[] { arg.Company.Identifier } })
                        .FirstOrDefault();
                // With no stored connection for the company the flag defaults to true; a found
                // connection supplies its own stored value.
                CanExchangeMail = connection != null ? connection.CanExchangeMail : true;
            }
            // The observer is created after CanExchangeMail has been set from storage, so it sees
            // the loaded value.
            arg.ChangeObserver.Create(() => CanExchangeMail);
        }

        protected override void OnCompanyChangeCompleted(LANBEREL.Infrastructure.DAL.Entities.ICompany company, WorkMode WorkMode)
        {
            // In view mode nothing is persisted and no scope is opened.
            if (WorkMode == WorkMode.View)
                return;

            using (var scope = _uowService.GetScope())
            {
                // The save happens only when the mail settings are shown and the connection has a
                // non-blank email. Otherwise the scope is disposed without a commit.
                if (IsShowMailConfig && !_connection.Email.IsNullEmptyOrWhiteSpace())
                {
                    _connection.CanExchangeMail = CanExchangeMail;
                    _dalFacade.Repositories.ConnectionRepository.Save(_connection);
                    scope.Commit();
                }
            }
        }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            // Keeps the last published connection and visibility, which OnCompanyChangeCompleted
            // later relies on.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(x =>
            {
                IsShowMailConfig = x.IsShowView;
                _connection = x.Connection;
            });
            _eventAggregator.GetEvent<SetCanSendExchangeEvent>().Subscribe(x => CanExchangeMail = x);
        }

        #endregion

        #region Props

        private bool _isShowMailConfig;
        private IConnection _connection;
        public bool IsShowMailConfig
        {
            get { return _isShowMailConfig; }
            protected set
            {
                _isShowMailConfig = value;
                RaisePropertyChanged(() => IsShowMailConfig);
            }
        }

        #endregion

    }
}
