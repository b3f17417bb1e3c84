/*
 * Copies the PFR data between two stores. ImportFrom reads connections, sync tasks, disabled
 * reports, exchanges and queue items from another base inside a read-only scope, then writes them
 * through the current base's repositories in dependency order. Commits between stages let later
 * rows find the ones they point to. MoveContent keeps the same base and re-saves every exchange
 * through the repositories of the opposite content store, so the MIME, ZIP, document and signature
 * streams change where they are kept.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pfr.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документооборотов ПФР (MIME и архивы транзакций, документы и их подписи)
    /// между базой данных и файлами: каждый документооборот читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class PfrContentStoreMigration : IPfrContentStoreMigration
    {
        /// <summary>
        /// Source of the write scopes; every save in both methods runs inside one scope from it.
        /// </summary>
        private readonly IPfrUoWService _uowService;
        /// <summary>
        /// Hands out repository sets; the bool argument picks the file-based or the database-backed
        /// content store.
        /// </summary>
        private readonly IPfrDalFacade _dalFacade;

        public PfrContentStoreMigration(IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Отделения ПФР соединений, соединения с их задачами синхронизации, отключенные отчеты организаций,
        /// документообороты (транзакции, документы, подписи, история) и очередь обработки другой базы;
        /// организации уже перенесены.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("ПФР");
            List<IConnection> connections;
            List<IDisabledReporting> disabledReports;
            List<IDocumentExchange> exchanges;
            List<IProcessingQueueItem> items;
            var tasks = new List<ISyncTask>();
            // A separate unit-of-work factory bound to the other base's connection string, so
            // reads come from there and not from the current base.
            var source = new LinqToSqlUnitOfWorkFactory<PfrDataContext>().SetDataContextProvider(() => new PfrDataContext(connectionString));
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                // The source's own store kind and folder decide how its content is read,
                // regardless of how the current base keeps content.
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new PfrConnectionQueryParam()).ToList();
                // Tasks are gathered per connection because the repository returns them by
                // connection identifier; one connection may yield several.
                foreach (var connection in connections)
                    tasks.AddRange(from.SyncTaskRepository.GetTasks(connection.Identifier));
                disabledReports = from.DisabledReportsRepository.Query(new PfrDisabledReportingQueryParam()).ToList();
                exchanges = from.ExchangeRepository.Query(new PfrExchangeQueryParam()).ToList();
                foreach (var transaction in exchanges.SelectMany(e => e.Transactions))
                {
                    // Every stream is touched while the source scope is still open, and rewinding
                    // it to 0 makes the later save read it from the start.
                    transaction.MimeContent.Position = 0;
                    transaction.ZipContent.Position = 0;
                    foreach (var document in transaction.Documents)
                    {
                        // A document new to this base gets its store on the route read here.
                        document.RelatedConnectionIdentifier.ToString();
                        document.Content.Position = 0;
                        document.Signatures.ToList();
                    }
                }
                items = from.ProcessingQueueItemRepository.Query(new PfrProcessingItemQueryParam()).ToList();
                foreach (var item in items)
                    item.Content.Position = 0;
            }

            // Everything read above is now held in memory, and the source scope is closed; writes
            // go to the current base.
            using (var scope = _uowService.GetScope())
            {
                // The repositories of the current base's configured store, not the source's store
                // kind.
                var to = _dalFacade.Repositories;
                // A save finds what a row refers to in the base, so each kind is written before those that refer to it.
                var departments = connections.SelectMany(c => new[] { c.MainPfrDepartment, c.AdditionalPfrDepartment })
                    .Where(d => d != null).GroupBy(d => d.Identifier).Select(g => g.First()).ToList();
                foreach (var department in departments)
                    to.PFRDepartmentRepository.Save(department);
                // Departments are committed before any connection is saved.
                scope.Commit();
                foreach (var connection in connections)
                    to.ConnectionRepository.Save(connection);
                scope.Commit();
                // A task gets a new identifier when added, so a type the route already has is not added again.
                var taskCount = 0;
                // For example, if the source has types X, X and Y for route R and the target
                // already has Y, only X is added and taskCount becomes 1.
                foreach (var route in tasks.GroupBy(t => t.ConnectionIdentifier))
                {
                    // The task types the target base already holds for this connection, read after
                    // the connections were committed.
                    var known = to.SyncTaskRepository.GetTasks(route.Key).Select(t => t.Type).ToList();
                    foreach (var type in route.Select(t => t.Type).Distinct().Where(t => !known.Contains(t)))
                    {
                        to.SyncTaskRepository.AddTask(route.Key, type);
                        taskCount++;
                    }
                }
                foreach (var disabledReport in disabledReports)
                    to.DisabledReportsRepository.Save(disabledReport);
                foreach (var exchange in exchanges)
                    to.ExchangeRepository.Save(exchange);
                // Disabled reports and exchanges become durable before the queue items are saved.
                scope.Commit();
                foreach (var item in items)
                    to.ProcessingQueueItemRepository.Save(item);
                scope.Commit();
                // Every count except tasks is the number read from the source; the task count is
                // only the tasks actually added.
                progress.ReportProgress(string.Format("Отделения ПФР: перенесено {0}", departments.Count));
                progress.ReportProgress(string.Format("Соединения: перенесено {0}", connections.Count));
                progress.ReportProgress(string.Format("Задачи синхронизации: перенесено {0}", taskCount));
                progress.ReportProgress(string.Format("Отключенные отчеты: перенесено {0}", disabledReports.Count));
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
                progress.ReportProgress(string.Format("Очередь обработки: перенесено {0}", items.Count));
            }
        }

        /// <summary>
        /// Reads every exchange from the store opposite to toFileStore and saves it to the
        /// requested one, all in one scope committed once at the end.
        /// </summary>
        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ПФР");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore).ExchangeRepository;
                // The exchanges are loaded fully into a list before any save, so saving into the
                // other store does not disturb this enumeration.
                var exchanges = _dalFacade.GetRepositories(!toFileStore).ExchangeRepository.Query(new PfrExchangeQueryParam()).ToList();
                foreach (var exchange in exchanges)
                {
                    foreach (var transaction in exchange.Transactions)
                    {
                        // Each stream is rewound so the save copies the whole content, not
                        // whatever is left after an earlier read.
                        transaction.MimeContent.Position = 0;
                        transaction.ZipContent.Position = 0;
                        foreach (var document in transaction.Documents)
                        {
                            document.Content.Position = 0;
                            foreach (var signature in document.Signatures)
                                signature.Content.Position = 0;
                        }
                    }
                    to.Save(exchange);
                }
                scope.Commit();
                // Reports the number of exchanges read, which equals the number saved once the
                // commit succeeds.
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            }
        }
    }
}
