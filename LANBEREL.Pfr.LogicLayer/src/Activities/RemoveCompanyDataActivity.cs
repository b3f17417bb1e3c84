/*
 * Deletes every PFR connection stored for the company passed to ForCompany. It reads all of the
 * company's connections first. It then deletes them one at a time, reporting progress and logging
 * each one, and gives each deletion its own committed scope.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Activity = LANBEREL.Repository.Activities.Activity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Удаляет все подключения ПФР организации, заданной через ForCompany (задаётся до запуска).
    /// </summary>
    public sealed class RemoveCompanyDataActivity : Activity, IForCompanyActivity
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Must be set through ForCompany before the run; InnerRun reads its Identifier with no
        /// null check.
        /// </summary>
        private ICompany _company;

        public RemoveCompanyDataActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService, ILoggerFacade logger)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
        }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        /// <summary>
        /// Each connection is deleted and committed on its own, so those deleted before a failure
        /// stay deleted.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // The connections are copied into a list and the read scope is closed before any
            // deletion starts.
            var connections = new List<IConnection>();
            using (_uowService.GetScope())
            {
                connections.AddRange(_dalFacade.Repositories.ConnectionRepository
                    .Query(new PfrConnectionQueryParam { CompanyIdentifier = _company.Identifier }));
            }

            foreach (var connection in connections)
            {
                var description = string.Format("ПФР. Удаление данных подключения {0}...", connection.RegistrationNumber);
                progress.ReportProgress(description);
                // The same text goes both to the progress report and to the log at Info level.
                _logger.Log(description, Category.Info, Priority.Medium);
                // One serial scope and one commit per connection: a failure on the third
                // connection leaves the first two deleted.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serial))
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(connection);
                    scope.Commit();
                }
            }
            progress.ReportProgress("ПФР. Удаление подключений завершено.");
        }
    }
}
