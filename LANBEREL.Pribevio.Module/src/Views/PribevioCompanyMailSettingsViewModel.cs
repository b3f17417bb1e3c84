/*
 * Loads a company's fund connections when its card opens and derives one mail-exchange flag from
 * them. Every connection gets that flag when a change to the card completes.
 * ConnectionIsNeedChangedEvent can replace the loaded list in between, and the save then writes to
 * the replacement list.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Repository.Enums;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Mail exchange switch of the company's fund connections: loaded with the company card and
    /// written to the connections when the card is saved.
    /// </summary>
    internal class PribevioCompanyMailSettingsViewModel : CompanyMailSettingsViewModel, IPribevioCompanyMailSettingsViewModel
    {
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        /// <summary>
        /// Starts as an empty list, so the Any checks below work even before OnLoad runs.
        /// </summary>
        private IEnumerable<IConnection> _connections = new List<IConnection>();

        public PribevioCompanyMailSettingsViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
            : base(eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public IEnumerable<IConnection> Connections
        {
            get { return _connections; }
            private set
            {
                _connections = value;
                RaisePropertyChanged(() => Connections);
            }
        }

        protected override void OnLoad(CompanyForEditLoadedEvent arg)
        {
            using (_uowService.GetScope())
            {
                Connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { CompanyIdentifier = arg.Company.Identifier }).ToList();
            }
            // The flag is on when there are no connections or at least one allows exchange. With
            // three connections where only one allows it, the checkbox shows checked.
            CanExchangeMail = !Connections.Any() || Connections.Any(c => c.CanExchangeMail);
            // Registers the flag with the card's change observer when one is supplied, so toggling
            // it counts as an edit.
            arg.ChangeObserver?.Create(() => CanExchangeMail);
        }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(arg => Connections = arg.Connections.ToList());
        }

        protected override void OnCompanyChangeCompleted(ICompany company, WorkMode workMode)
        {
            // In view mode or with no connections nothing is written.
            if (workMode == WorkMode.View || !Connections.Any())
                return;
            using (var scope = _uowService.GetScope())
            {
                foreach (var connection in Connections)
                {
                    // One value goes to every connection, so mixed per-connection flags become
                    // uniform after a save.
                    connection.CanExchangeMail = CanExchangeMail;
                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                }
                scope.Commit();
            }
        }
    }
}
