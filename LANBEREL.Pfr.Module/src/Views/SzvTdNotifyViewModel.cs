/*
 * Backs a notification dialog that lists available connections which, according to the ETC status
 * service, have no ETC connection. The list is loaded once, in the constructor. OK can turn the
 * notification off in settings, and both OK and Close set CanCloseDialog and notify it; the view
 * hands this out as its close signal.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    internal class SzvTdNotifyViewModel : WithCommandsViewModel, ISzvTdNotifyViewModel
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrSettingsService _settings;
        private readonly IEtcStatusService _etcStatusService;
        /// <summary>
        /// Filled only by LoadConnection, which replaces it with a new list.
        /// </summary>
        public List<IConnection> ConnectionWithoutEtcConnect { get; set; }
        public bool NotShowAgain { get; set; }
        /// <summary>
        /// Always false.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Starts false; only HandleClose sets it, to true.
        /// </summary>
        public bool CanCloseDialog { get; protected set; }

        public SzvTdNotifyViewModel(IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IPfrSettingsService settings, IEtcStatusService etcStatusService)
        {
            _settings = settings;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _etcStatusService = etcStatusService;

            ConfigureCommands();
            LoadConnection();
        }

        private void ConfigureCommands()
        {
            Commands["CloseCommand"] = new DelegateCommand(HandleClose);
            Commands["OkCommand"] = new DelegateCommand(HandleOk);
        }

        private void HandleClose()
        {
            CanCloseDialog = true;
            RaisePropertyChanged(()=>CanCloseDialog);
        }

        private void HandleOk()
        {
            if (NotShowAgain)
            {
                // False is stored under this key only when the box is ticked; leaving it unticked
                // changes no setting.
                _settings.SaveSetting("inf:IsShowSzvTdRequestNotify", false);
            }

            HandleClose();
        }

        private void LoadConnection()
        {
            // A fresh list is created first, so the property is non-null even when no connection
            // qualifies.
            ConnectionWithoutEtcConnect = new List<IConnection>();

            using (_uowService.GetReadonlyScope())
            {
                var repo = _dalFacade.Repositories.ConnectionRepository;
                var connections = repo.Query(new PfrConnectionQueryParam { IsAvailable = true });

                foreach (var connection in connections)
                {
                    // Each connection is checked by the status service while the read-only scope
                    // is still open.
                    if (!_etcStatusService.HasConnectEtc(connection))
                    {
                        ConnectionWithoutEtcConnect.Add(connection);
                    }
                }
            }

            RaisePropertyChanged(()=>ConnectionWithoutEtcConnect);
        }
    }
}
