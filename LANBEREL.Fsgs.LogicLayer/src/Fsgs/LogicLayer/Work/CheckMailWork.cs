/*
 * Checks each mail-capable connection for new incoming messages and raises tray notifications; it
 * does not download them. Connections are loaded once in a read-only unit-of-work scope. Each one
 * is then handled separately: it is skipped with an error notice when its company has no CEO
 * certificate, or a receive client is asked whether new mail exists. Any exception is shown as
 * that company's error.
 */
namespace LANBEREL.Fsgs.LogicLayer.Work
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
  using TORDALOR.FSGS.LogicLayer.Interfaces;
  using LANBEREL.Fsgs.DAL;
	using LANBEREL.Fsgs.DAL.Entities;
	using LANBEREL.Fsgs.DAL.Facade;
	using LANBEREL.Fsgs.LogicLayer.Services;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Infrastructure.Interface.Enums;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Resources.Fsgs;
	using LANBEREL.UnitOfWork;

	/// <summary>
	/// Представляет работу по проверке наличия новых сообщений.
	/// </summary>
	internal class CheckMailWork : BaseWork
	{
		private IClientsRepository _clientRepository;
		private IFsgsDalFacade _dalFacade;
		private IFsgsUoWService _uowService;
    private IFsgsSettingsService _settingsService;
    
		///  <summary>
		///  Создает экземпляр объекта.
		///  </summary>
    public CheckMailWork(IClientsRepository clientRepository, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsSettingsService settingsService)
    {
      _clientRepository = clientRepository;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _settingsService = settingsService;
    }

    protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
    {
      // Only connections of non-archive companies that are available and allowed to exchange mail
      // are checked.
      var query = new FsgsConnectionQueryParam
      {
        ForArchiveCompany = false,
        IsAvailable = true,
        CanExchangeMail = true,
      };

      List<IConnection> connections;

      // ToList runs the query inside the read-only scope, so the loop below works on loaded
      // objects after the scope is closed.
      using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
      {
        connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
      }

      foreach (var connection in connections)
      {
        // A failure for one connection becomes an error notice with the exception text, and the
        // loop moves on to the next connection.
        try
        {
          // The certificate thumbprint identifies the mailbox owner in the check below, so without
          // it the connection cannot be checked.
          if (connection.Company.CeoCertificate == null)
          {
            notifierFactory
              .CreateNotifyBuilder()
              .Status(NotifyIconStatus.Error)
              .Company(connection.Company)
              .Module(ModuleType.Fsgs)
              .Message(LANBEREL.Resources.Common.Text.CompanyCertNotFound)
              .Notify();

            continue;
          }

          // The client kind depends on the connection's crypt mode, and a new client is created
          // and disposed for each connection.
          using (var client = _clientRepository.GetReceiveClient(_settingsService, connection.CryptMode))
          {
            if (client.HaveNewMessages(connection.Email, connection.Company.CeoCertificate.Thumbprint))
            {
              notifierFactory
                .CreateNotifyBuilder()
                .Status(NotifyIconStatus.Recieved)
                .Company(connection.Company)
                .Module(ModuleType.Fsgs)
                .Message(Text.MsgFSGS_HasNewMessages)
                .Notify();
            }
          }
        }
        catch (Exception ex)
        {
          notifierFactory
            .CreateNotifyBuilder()
            .Status(NotifyIconStatus.Error)
            .Company(connection.Company)
            .Module(ModuleType.Fsgs)
            .Message(ex.Message)
            .Notify();
        }
      }
    }

  }
}
