/*
 * Polls every available, non-archive connection that can exchange mail for new messages and
 * publishes the results as one NewMailCountChangedEvent. The connections are read inside a
 * unit-of-work scope, and the list is built before the scope closes. Each connection is then
 * checked with its own receive client. In CheckCount mode the per-connection counts are summed
 * into NewMessagesCount, a notification is raised for each connection with messages, and the
 * connection is added to the event argument; other modes run only the yes/no check. A failure on
 * one connection is reported to progress and the loop moves on to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    internal sealed class CheckMailActivity : Activity, ICheckNewMailActivity
    {
        /// <summary>
        /// Decides whether a positive HaveNewMessages check is followed by a count query; only
        /// CheckCount does so.
        /// </summary>
        private CheckMailMode _mode;

        private IFsgsDalFacade _dalFacade;

        private IClientsRepository _clientRepository;

        private IFsgsSettingsService _settingsServce;

        private IFsgsUoWService _uowService;

        private IEventAggregator _eventAggregator;

        private INotifyIconBuilderFactory _notifierFactory;

        public CheckMailActivity(CheckMailMode mode, IFsgsDalFacade dalFacade, IClientsRepository clientRepository, IFsgsSettingsService settingsServce, IFsgsUoWService uowService, IEventAggregator eventAggregator, INotifyIconBuilderFactory notifierFactory)
        {
            _mode = mode;
            _dalFacade = dalFacade;
            _clientRepository = clientRepository;
            _settingsServce = settingsServce;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _notifierFactory = notifierFactory;
        }

        /// <summary>
        /// Overwritten for each connection checked, so after a run it holds the answer for the last
        /// connection in the list.
        /// </summary>
        public bool HaveNewMessages { get; private set; }
        public int NewMessagesCount { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            // Reset so that repeated runs do not add to the previous total; HaveNewMessages is not
            // reset and keeps its old value when no connection is returned.
            NewMessagesCount = 0;
            List<Fsgs.DAL.Entities.IConnection> connections = new List<Fsgs.DAL.Entities.IConnection>();
            using(var uow = _uowService.GetScope())
            {
                var param = new FsgsConnectionQueryParam()
                {
                    ForArchiveCompany = false, 
                    IsAvailable = true, 
                    CanExchangeMail = true
                };
                
                // ToList runs the query while the scope is still open; the loop below runs after
                // the scope has been disposed.
                connections = _dalFacade.Repositories.ConnectionRepository.Query(param).ToList();
            }

            var arg = new NewMailCountChangedArg(LANBEREL.Repository.Enums.ModuleType.Fsgs);
            foreach (Fsgs.DAL.Entities.IConnection connection in connections)
            {
                try
                {
                    // Every mail client call below takes the CEO certificate thumbprint, so a
                    // connection without one is rejected up front; the exception lands in the
                    // catch and is reported like any other per-connection failure.
                    if (connection.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
                    {
                        throw new ArgumentException(Text.CeoCertNotFound);
                    }

                    using (IReceiveMailClient receiveMailClient = _clientRepository.GetReceiveClient(_settingsServce, connection.CryptMode))
                    {
                        HaveNewMessages = receiveMailClient.HaveNewMessages(connection.Email, connection.Company.CeoCertificateThumbprint);
                        // Example: two connections returning 3 and 0 new messages give
                        // NewMessagesCount 3 and one notification; the second connection still
                        // gets an AddInfo entry with 0 if HaveNewMessages was true for it.
                        if (HaveNewMessages && _mode == CheckMailMode.CheckCount)
                        {
                            int num = receiveMailClient.GetNewMessagesCount(connection.Email, connection.Company.CeoCertificateThumbprint);
                            NewMessagesCount += num;
                            if (num > 0)
                            {
                                this._notifierFactory.CreateNotifyBuilder().Status(NotifyIconStatus.HaveNewMessages).Company(connection.Company).Module(LANBEREL.Repository.Enums.ModuleType.Fsgs).Message(Text.MsgFSGS_HasNewMessages).Notify();
                            }

                            arg.AddInfo(connection.Company, Text.MsgFSGS_HasNewMessages.SetParams(connection.Company.TitleWithComment), num);
                        }
                    }
                }
                catch (Exception ex)
                {
                    progress.ReportError(ex);
                }
            }
            // Published once per run, even when no connection was checked or all of them failed,
            // so subscribers can receive an empty argument.
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(arg);
        }
    }
}
