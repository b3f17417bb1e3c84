/*
 * Runs the message handling service on a single queued processing item as an activity. InnerRun
 * wraps the call in a unit-of-work scope and commits only after the handler returns. Errors are
 * reported and logged rather than rethrown.
 */
using System;
using System.Data;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	public sealed class ProcessMailActivity : Activity
	{
        private IProcessingQueueItem _item;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private IMessageHandleService _messageHandleService;
	    private readonly ILoggerFacade _logger;

        /// <summary>
        /// Each instance handles only the one item given here.
        /// </summary>
        public ProcessMailActivity(IProcessingQueueItem item, 
	        IFsgsDalFacade dalFacade, 
	        IFsgsUoWService uowService, 
	        IMessageHandleService messageHandleService,
	        ILoggerFacade logger)
        {
            _item = item;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _messageHandleService = messageHandleService;
	        _logger = logger;
        }
        
        /// <summary>
        /// Выполнение деятельности активности. 
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // Reads use read-uncommitted isolation with any ambient transaction suppressed. If
                // the handler throws, Commit is skipped and the scope is disposed uncommitted.
                using (var scope = _uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    _messageHandleService.HandleProcessingItems(_item, progress);
                    scope.Commit();
                }
            }
            catch (Exception e)
            {
                // Unlike the import activity, a failure here does not call Halt. The error goes to
                // the progress report and to the log with its full message at medium priority.
                progress.ReportError(e);
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
            }
        }
    }
}
