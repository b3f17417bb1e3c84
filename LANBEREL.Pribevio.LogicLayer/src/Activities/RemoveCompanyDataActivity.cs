/*
 * Loads the company's connections in a read scope and then deletes them one by one. Each deletion
 * runs in its own committed transaction, with progress reported and a log entry written before and
 * after it.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.Activities;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Deletes all PRIBEVIO connection data of the company set through ForCompany, which must be called
	/// before running.
	/// </summary>
	public sealed class RemoveCompanyDataActivity : Activity, IForCompanyActivity
	{
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IPribevioUoWService _uowService;
		private readonly ILoggerFacade _logger;
		/// <summary>
		/// InnerRun reads its Identifier, so it must be set before Run.
		/// </summary>
		private ICompany _company;

		public RemoveCompanyDataActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, ILoggerFacade logger)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_logger = logger;
		}

		public void ForCompany(ICompany company)
		{
			this._company = company;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			List<IConnection> connections = new List<IConnection>();
			// This scope is opened without the transaction option used for the deletions, and the
			// list is copied before it closes.
			using (this._uowService.GetScope())
			{
				connections.AddRange(this._dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam { CompanyIdentifier = this._company.Identifier }));
			}


			foreach (IConnection connection in connections)
			{
				string msgPrefix = $"ФСС. Удаление данных подключения {connection.Email}...";
				progress.ReportProgress(msgPrefix);
				_logger.Log(msgPrefix, Category.Info, Priority.Medium);

				// Each connection gets its own transaction, so a failure on one leaves the earlier
				// deletions committed and ends the loop with the exception.
				using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScope))
				{
					this._dalFacade.Repositories.ConnectionRepository.Delete(connection);
					scope.Commit();
				}
				progress.ReportProgress("ФСС. Удаление подключения завершено.");
				// In these messages each connection is identified by its email.
				_logger.Log(string.Format("ФСС. Подключение {0} удалено.", connection.Email), Category.Info, Priority.Medium);
			}
		}
	}
}
