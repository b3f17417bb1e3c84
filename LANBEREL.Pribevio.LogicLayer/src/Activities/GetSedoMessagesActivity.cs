/*
 * Polls the SEDO service for new messages on connections that may exchange mail and make SEDO
 * requests, and turns each fetched message into a document through the proactive service. All work
 * runs inside one transaction scope. A failure on one message is reported and logged without
 * stopping the loops.
 */
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Получить сообщения сервиса СЭДО.
    /// </summary>
    public class GetSedoMessagesActivity : ForCompanyActivity
    {
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IPribevioUoWService _uowService;
		private readonly ILoggerFacade _logger;
		private readonly IProactiveService _proactiveService;

		public GetSedoMessagesActivity(
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			ILoggerFacade logger,
            IProactiveService proactiveService)
        {
			_dalFacade = dalFacade;
			_uowService = uowService;
			_logger = logger;
            _proactiveService = proactiveService;
		}

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСС: Запрос извещений.", Category.Info, Priority.High);
	        progress.ReportProgress("Получение извещений абонентом");
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScope))
			{
				// With no company set, connections of every available non-archive company are
				// polled. With a company set, only that company's connections are polled, whatever
				// their availability.
				var connectionQueryParam = _company == null ? 
						new PribevioConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false} : 
						new PribevioConnectionQueryParam { CompanyIdentifier = this._company.Identifier};
				connectionQueryParam.CanExchangeMail = true;
				connectionQueryParam.CanSedoRequest = true;
				var connectionsQuery = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).ToList();
				foreach (var connection in connectionsQuery)
				{
					// This call is outside the per-message try, so a failure here ends the whole
					// run.
					var infos = _proactiveService.GetNewMessagesInfo(connection, progress);

					foreach (var msgInfo in infos)
					{
					    try
						{
							var response = _proactiveService.GetProactiveMessage(connection, progress, msgInfo);

							// The first item decides the kind of reply. A SedoMessage becomes a
							// document and carries needConfirm through; otherwise each item is
							// reported with its error code, message and details.
							if (response.Items.First() is SedoMessage)
							{
								var msg = response.Items.First() as SedoMessage;
                                _proactiveService.CreateProactiveDocument(connection, msg, msgInfo.needConfirm, progress);
							}
							else
							{
								foreach (var er in response.Items.Select(t=>t as ErrorType))
								{
									progress.ReportError($"Код {er.code}  {er.message} {er.details}");
								}
							}
						}
						catch (System.Exception exc)
						{
							progress.ReportError($"Ошибка получения сообщения:  {exc.Message}");
							_logger.Log(exc.FullMessage(), Category.Exception, Priority.Medium);
						}
					}
				}
			}
        }
	}
}
