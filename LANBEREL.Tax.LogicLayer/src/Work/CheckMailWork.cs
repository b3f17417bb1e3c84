/*
 * Checks each mail-capable tax connection for new incoming messages and reports the outcome as
 * notifications. InnerExecute loads the connections inside a short unit-of-work scope. Then,
 * outside that scope, it opens a receive-mode client per connection and notifies when new messages
 * exist. A company without a CEO certificate, or any exception during a connection's check,
 * produces an error notification for that company, and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using S = LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.Work
{
    class CheckMailWork : BaseWork
    {
        private IMailClientFactory _mailClientFactory;

        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;

        public CheckMailWork(IMailClientFactory mailClientFactory, ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _mailClientFactory = mailClientFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
        {
            List<IConnection> connects;
            // ToList runs the query before the scope is disposed, so the loop below does not
            // depend on the scope for the connection list.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNewNoSession))
            {
                var connectQueryResult = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                {
                    ForArchiveCompany = false,
                    IsAvailable = true,
                    IsRepresented = false,
                    CanExchangeMail = true
                });
                // Filtered again in memory by CanExchangeMail, so only connections reporting it
                // true are checked.
                connects = connectQueryResult.Where(c => c.CanExchangeMail).ToList();
            }

            foreach (var connect in connects)
            {
                // The try covers a single connection, so one company's failure does not stop
                // checks for the rest.
                try
                {
                    // Skipped without contacting the mail service.
                    if (connect.Company.CeoCertificate == null)
                    {
                        notifierFactory.CreateNotifyBuilder()
                            .Status(NotifyIconStatus.Error)
                            .Company(connect.Company)
                            .Module(ModuleType.Tax)
                            .Message(Resources.Common.Text.CompanyCertNotFound)
                            .Notify();
                        continue;
                    }
                    // The client is disposed after each check, whether or not messages were found.
                    using (var mailClient = _mailClientFactory.CreateWcfClient(connect, MailExchangeMode.Receive))
                    {
                        if (mailClient.HaveNewMessages())
                        {
                            notifierFactory.CreateNotifyBuilder()
                                .Status(NotifyIconStatus.HaveNewMessages)
                                .Company(connect.Company)
                                .Module(ModuleType.Tax)
                                .Message(Resources.Tax.Text.MsgTAX_HasNewMessages)
                                .Notify();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception's message is shown to the user, and the exception is not
                    // rethrown.
                    notifierFactory.CreateNotifyBuilder()
                            .Status(NotifyIconStatus.Error)
                            .Company(connect.Company)
                            .Module(ModuleType.Tax)
                            .Message(ex.Message)
                            .Notify();
                }
            }
        }


    }
}
