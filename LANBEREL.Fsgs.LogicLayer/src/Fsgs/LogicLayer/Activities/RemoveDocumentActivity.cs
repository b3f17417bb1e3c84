/*
 * Deletes one document after checking that it has not been changed by another session. InnerRun
 * opens a read-committed scope and asks the repository whether the document's session has changed.
 * If it has, an error is reported and the method returns without deleting, committing, writing
 * history or touching counters. Otherwise the document is deleted and the scope committed. After
 * that it records history, decrements the connection's Dirty counter and reports completion.
 */
using System;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>Активность удаления документа.</summary>
	public sealed class RemoveDocumentActivity : Activity
	{
		#region Fields

		private readonly IFsgsUoWService _uowService;
		private readonly IFsgsDalFacade _dalFacade;
		private readonly IDocument _docToRemove;
		private readonly IFsgsReportingStatisticRepository _reportingStatistic;
		private readonly IConnection _connection;
		private readonly IUserHistoryService _userHistoryService;
		#endregion
		#region Constructors

		/// <param name="docToRemove">Документ, который надо удалить.</param>
		/// <param name="dalFacade">Слой доступа к данным.</param>
		/// <param name="uowService">Сервис "Единица работы".</param>
		public RemoveDocumentActivity(IDocument docToRemove, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsReportingStatisticRepository reportingStatistic , IConnection connection,
			IUserHistoryService userHistoryService)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_docToRemove = docToRemove;
			_reportingStatistic = reportingStatistic;
			_connection = connection;
			_userHistoryService = userHistoryService;
		}

		#endregion

		#region Overrides of Activity

		protected override void InnerRun(IProgressReport progress)
		{
			progress.ReportProgress(Text.RemoveDocument.SetParams(_docToRemove.FileName));
			using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				// The early return disposes the scope without Commit, so nothing is deleted.
				if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(_docToRemove))
				{
					progress.ReportError(new Exception("Удаление документа невозможно. Документ был изменен другим пользователем."));
					return;
				}
				_dalFacade.Repositories.DocumentRepository.Delete(_docToRemove);
				scope.Commit();
			}
			// History and the counter are updated only after the commit, outside the transaction.
			_userHistoryService.WriteHistory(UserActionType.DeleteDoc, "Id={0},FileName={1}".SetParams(_docToRemove.Identifier, _docToRemove.FileName));
			// Reverses the Dirty increment made when a document is imported or saved as a copy.
			_reportingStatistic.DecrementCounter(_connection, Enums.CounterType.Dirty);
			progress.ReportProgress(Text.DocumentRemoved.SetParams(_docToRemove.FileName));
		}

		#endregion
	}
}
