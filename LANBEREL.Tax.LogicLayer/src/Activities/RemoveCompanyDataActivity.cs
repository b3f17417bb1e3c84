/*
 * Deletes every tax connection that belongs to one company, which ForCompany sets before the
 * activity runs. The connections are loaded in a new scope first. Each one is then deleted in its
 * own suppressed scope and committed separately, with a progress message and an info log entry
 * before and after each deletion.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class RemoveCompanyDataActivity : Activity, IForCompanyActivity
    {
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        private ILoggerFacade _logger;
        private ICompany _company;

        public RemoveCompanyDataActivity(ITaxDalFacade dalFacade, ITaxUoWService uowService, ILoggerFacade logger)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
        }

        #region Публичные

        /// <summary>
        /// Must be called before InnerRun, which reads _company.Identifier to build the connection
        /// query.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        #region Защищенные

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> connections = new List<IConnection>();
            // AddRange enumerates the query while the scope is open; the deletions happen only
            // after this scope has been disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                connections.AddRange(
                    _dalFacade.Repositories.ConnectionRepository.Query(
                        new ConnectionQueryParam {CompanyIdentifiers = new[] {_company.Identifier}}));
            foreach (var conn in connections)
            {
                // The connection's email identifies it in both the progress report and the log.
                string legacyParam = string.Format("ФНС. Удаление данных подключения {0}...", conn.Email);
                progress.ReportProgress(legacyParam);
                _logger.Log(legacyParam, Category.Info, Priority.Medium);

                // Each deletion is committed separately, not as one transaction for the whole
                // company.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(conn);
                    scope.Commit();
                }

                progress.ReportProgress("ФНС. Удаление подключения завершено.");
                _logger.Log(string.Format("ФНС. Подключение {0} удалено.", conn.Email), Category.Info, Priority.Medium);
            }
        }

        #endregion
    }
}
