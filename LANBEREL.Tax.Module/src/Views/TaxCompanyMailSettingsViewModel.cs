/*
 * Keeps a company's mail-exchange flag in step with its connection record. On company load it
 * reads the flag from the first connection matching the company identifier inside a unit-of-work
 * scope. A subscribed event separately supplies the connection object and whether the mail
 * settings are shown, and these values are stored in fields. When a company edit completes outside
 * View mode, the flag is written back to that stored connection and committed. Saving relies on
 * that event having arrived before the edit completes.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxCompanyMailSettingsViewModel : CompanyMailSettingsViewModel, ITaxCompanyMailSettingsViewModel
    {
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        private bool _isShowMailConfig;
        private IConnection _connection;


        public TaxCompanyMailSettingsViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade)
            : base(eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void OnLoad(CompanyForEditLoadedEvent arg)
        {
            using (_uowService.GetScope())
            {
                IConnection connection = _dalFacade.Repositories.ConnectionRepository.Query(
                    new ConnectionQueryParam() { CompanyIdentifier = arg.Company.Identifier }).FirstOrDefault();

                // With no connection stored for the company, the flag defaults to true rather than
                // false.
                this.CanExchangeMail = connection != null
                    ? connection.CanExchangeMail
                    : true;
            }
            
            // Registered after the scope closes; it only hands the property selector to the change
            // observer and needs no data access.
            arg.ChangeObserver.Create(() => CanExchangeMail);
        }

        protected override void OnCompanyChangeCompleted(LANBEREL.Infrastructure.DAL.Entities.ICompany company, WorkMode WorkMode)
        {
            // View mode has nothing to persist, so it returns before any scope is opened.
            if (WorkMode == WorkMode.View)
            {
                return;
            }

            using (IUnitOfWorkScope scope = _uowService.GetScope())
            {
                // If either condition fails, the scope is disposed without Commit, so nothing is
                // written.
                if (IsShowMailConfig && !_connection.Email.IsNullEmptyOrWhiteSpace())
                {
                    _connection.CanExchangeMail = this.CanExchangeMail;
                    _dalFacade.Repositories.ConnectionRepository.Save(_connection);
                    scope.Commit();
                }
            }
        }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            // Each event overwrites both values, so the most recent one decides what a later save
            // uses.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(x =>
            {
                IsShowMailConfig = x.IsShowView;
                _connection = x.Connection;
            });
        }

        public bool IsShowMailConfig
        {
            get { return _isShowMailConfig; }
            // Raising PropertyChanged lets bound views react when the event toggles visibility.
            protected set
            {
                _isShowMailConfig = value;
                RaisePropertyChanged(() => IsShowMailConfig);
            }
        }
    }
}
