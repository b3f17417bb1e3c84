/*
 * Deletes every connection that belongs to the company supplied through ForCompany. ForCompany
 * must be called before Run, because InnerRun reads _company.Identifier without a null check. The
 * connections are first read and copied into a list inside one unit-of-work scope. Each one is
 * then deleted in its own serial scope and committed at once. Progress and the log get a message
 * before and after each deletion.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class RemoveCompanyDataActivity : Activity, IForCompanyActivity
    {
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private ILoggerFacade _logger;
        private ICompany _company;

        public RemoveCompanyDataActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, ILoggerFacade logger)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;

        }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Copying the query result into a list inside the scope means the query is fully
            // enumerated before that scope closes. The later per-connection scopes then work on
            // already loaded objects.
            var connections = new List<IConnection>();
            using (_uowService.GetScope())
            {
                connections.AddRange(_dalFacade.Repositories.ConnectionRepository
                    .Query(new FsgsConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { _company.Identifier }
                    }));
            }

            foreach (var con in connections)
            {
                string descr = string.Format("ФСГС. Удаление данных подключения {0}...", con.Email);

                progress.ReportProgress(descr);
                _logger.Log(descr, Category.Info, Priority.Medium);

                // A separate committed scope per connection means a failure on one connection
                // leaves the deletions before it already committed.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serial))
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(con);
                    scope.Commit();
                }

                progress.ReportProgress("ФСГС. Удаление подключения завершено.");
                _logger.Log(string.Format("ФСГС. Подключение {0} удалено.", con.Email), Category.Info, Priority.Medium);
            }
        }
    }
}
