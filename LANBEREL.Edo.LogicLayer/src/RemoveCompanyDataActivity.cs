/*
 * Deletes every connection of one company, reporting and logging each deletion. ForCompany must
 * set the company before the activity runs, because InnerRun reads its identifier to query the
 * connections. The connections are read in one scope, and then each is deleted in a transactional
 * scope of its own.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.Repository;
using TORDALOR.Utility.Helpers;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.LogicLayer
{
	#region Nested type: RemoveCompanyDataActivity

	/// <summary>
	/// Действие удаления данных компании.
	/// </summary>
	internal sealed class RemoveCompanyDataActivity : Activity, IForCompanyActivity
	{
		#region Private fields

		private IEdoDalFacade _dalFacade;

		private IEdoUoWService _uowService;

		private ILoggerFacade _logger;

		private ICompany _company;

		#endregion

		#region .Ctors

		public RemoveCompanyDataActivity(
			IEdoDalFacade dalFacade, IEdoUoWService uowService, ILoggerFacade logger)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_logger = logger;
		}

		#endregion

		#region IForCompanyActivity implementation

		/// <summary>
		/// Keeps the company for the later run. Without this call _company stays null and the query
		/// in InnerRun fails.
		/// </summary>
		public void ForCompany(ICompany company)
		{
			_company = company;
		}

		#endregion

		#region Activity overriden methods

		protected override void InnerRun(IProgressReport progress)
		{
			// The connections are collected into a list inside a short scope, so the deletions
			// below run after that scope has closed.
			List<IConnection> connections = new List<IConnection>();
			using (_uowService.GetScope())
			{
				connections.AddRange(_dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
				{
					CompanyIdentifiers = new[] { _company.Identifier }
				}));
			}

			foreach (IConnection c in connections)
			{
				string progressStr = string.Format("ЭДО. Удаление данных подключения {0}...", c.Email);
				progress.ReportProgress(progressStr);
				_logger.Log(progressStr, Category.Info, Priority.Medium);

				// Each deletion commits in its own transaction. If one deletion fails, the
				// deletions already made stay committed.
				using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransaction))
				{
				    // Удаляем подключение
				    _dalFacade.Repositories.ConnectionRepository.Delete(c);

					scope.Commit();
				}

				progress.ReportProgress("ЭДО. Удаление подключения завершено.");
				_logger.Log(string.Format("ЭДО. Подключение {0} удалено.",c.Email), Category.Info, Priority.Medium);
			}
		}

		#endregion
	}

	#endregion
}
