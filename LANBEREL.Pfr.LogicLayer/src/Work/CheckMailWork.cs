/*
 * Checks PFR mail for every eligible connection and reports the outcome through tray
 * notifications. Connections are loaded under a scope that suppresses the ambient transaction, and
 * ToList reads them fully before the scope closes. Each connection is then handled outside that
 * scope. A company without a CEO certificate gets an error notice and is skipped. Otherwise a mail
 * client is created and asked for new messages, and an exchanging notice is raised when some
 * exist. Any exception is caught per connection, so one failure doesn't stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.LogicLayer.Work
{
  internal class CheckMailWork : BaseWork
  {
    private readonly IMailClientFactory _mailClientFactory;
    private readonly IPfrDalFacade      _dalFacade;
    private readonly IPfrUoWService     _uowService;

    public CheckMailWork(IMailClientFactory mailClientFactory, IPfrDalFacade dalFacade, IPfrUoWService uowService)
    {
      _mailClientFactory = mailClientFactory;
      _dalFacade         = dalFacade;
      _uowService        = uowService;
    }

    protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
    {
      var connectionsForCheck = default(List<DAL.Entities.IConnection>);

      using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
      {
        // The query keeps only connections that are available, can exchange mail and are not
        // archive-company connections.
        connectionsForCheck =
          _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                             {
                                                               ForArchiveCompany = false,
                                                               IsAvailable = true,
                                                               CanExchangeMail = true
                                                             }).ToList();
      }

      foreach (var connection in connectionsForCheck)
      {
        try
        {
          // This check runs before any mail client is created, so these companies are never
          // contacted.
          if (connection.Company.CeoCertificate == null)
          {
            notifierFactory.CreateNotifyBuilder()
                           .Status(NotifyIconStatus.Error)
                           .Company(connection.Company)
                           .Module(ModuleType.Pfr)
                           .Message(LANBEREL.Resources.Common.Text.CompanyCertNotFound)
                           .Notify();

            continue;
          }

          var hasNewMessages = _mailClientFactory.CreateMailClient(connection)
                                                 .CheckNewMessages(true);

          // When there are no new messages, nothing is reported for this connection.
          if (hasNewMessages)
          {
            notifierFactory.CreateNotifyBuilder()
                           .Status(NotifyIconStatus.Exchanging)
                           .Company(connection.Company)
                           .Module(ModuleType.Pfr)
                           .Message(LANBEREL.Resources.Pfr.Text.MsgPFR_HasNewMessages)
                           .Notify();
          }
        }
        catch (Exception e)
        {
          // The exception's message becomes the notice text, and the loop goes on to the next
          // connection.
          notifierFactory.CreateNotifyBuilder()
                         .Status(NotifyIconStatus.Error)
                         .Company(connection.Company)
                         .Module(ModuleType.Pfr)
                         .Message(e.Message)
                         .Notify();
        }
      }
    }
  }
}
