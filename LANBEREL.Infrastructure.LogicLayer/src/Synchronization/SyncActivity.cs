/*
 * Runs a full company sync from the server as a background activity. Any exception is turned into
 * a progress error report, an Error sync state on the company and a log entry, instead of leaving
 * the activity.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.Exceptions;
using System;
namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
    /// <summary>
    /// Holds the sync service, company, logger and chooser callback given at construction and hands
    /// them to the service in InnerRun.
    /// </summary>
    internal class SyncActivity : Activity
    {
        protected Infrastructure.Interface.Services.ISyncService _syncService;
        protected ILoggerFacade _logger;
        protected ICompany _company;
        protected Action<object> _showChooseView;
        public SyncActivity(Infrastructure.Interface.Services.ISyncService syncService, ICompany company, ILoggerFacade logger,Action<object> showChooseView)
        {
            _syncService = syncService;
            _logger = logger;
            this._company = company;
            _showChooseView = showChooseView;
        }
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {             
                // The lambda passes IsHalted lazily, so the service can poll it during the sync
                // and see a halt requested after it started.
                _syncService.FullSyncCompanyFromServer(_company, progress, _showChooseView, () => IsHalted);
            }

            catch (Exception ex)
            {
                progress.ReportError(string.Format("Ошибка синхронизации: {0}", ex.Message));
                // The company is marked Error in memory here; saving that state is left to other
                // code.
                _company.SyncState = Infrastructure.DAL.Enums.SyncStates.Error;
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }
    }
}
