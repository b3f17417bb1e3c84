/*
 * Runs one received queue item through the message processing service as a single activity step,
 * then writes a ReceiveRecept entry to the user history with the item's identifier and exchange
 * identifier. An exception from either call is reported to the progress report, and the activity
 * is halted.
 */
using System;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;
using LANBEREL.Pribevio.LogicLayer.Services;

using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

using LANBEREL.Resources.Pribevio;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Processes one received exchange queue item and records it in the user history.
	/// </summary>
	public sealed class ProcessItemActivity : Activity
	{
		private IProcessingQueueItem _item;
		/// <summary>
		/// Set from the argument of InnerRun, so it holds a value only once the activity has
		/// started running.
		/// </summary>
		private IProgressReport _progress;
		private IMessageProcessingService _processingService;
		private IPribevioUoWService _uowService;
		private readonly IUserHistoryService _userHistoryService;
		private IPribevioDalFacade _dalFacade;

		public ProcessItemActivity(IProcessingQueueItem item, IMessageProcessingService processingService, IPribevioUoWService uowService, IPribevioDalFacade dalFacade
			, IUserHistoryService userHistoryService)
		{
			_item = item;
			_processingService = processingService;
			_uowService = uowService;

			_uowService = uowService;
			_dalFacade = dalFacade;
			_userHistoryService = userHistoryService;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			_progress = progress;
			try
			{
				_processingService.Process(_item, progress);

				// History is written only when processing did not throw.
				_userHistoryService.WriteHistory(UserActionType.ReceiveRecept, "Id={0},ExchangeIdentifier={1}"
					.SetParams(_item.Identifier, _item.DocumentExchangeIdentifier));
			}
			catch (Exception ex)
			{
				// The exception is not rethrown; it is recorded on the progress report before Halt
				// is called.
				_progress.ReportError(ex);
				this.Halt();
			}
		}
	}
}
