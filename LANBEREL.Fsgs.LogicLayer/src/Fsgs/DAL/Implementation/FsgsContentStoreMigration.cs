using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsgs.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документооборотов ФСГС (MIME и архивы транзакций, документы и их подписи)
    /// между базой данных и файлами: каждый документооборот читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class FsgsContentStoreMigration : IFsgsContentStoreMigration
    {
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsDalFacade _dalFacade;

        public FsgsContentStoreMigration(IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Органы статистики соединений, соединения, документообороты (транзакции, документы с вложениями
        /// и подписями, атрибуты, история), документы вне документооборотов и очередь обработки другой базы;
        /// организации уже перенесены.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("ФСГС");
            List<IConnection> connections;
            List<IDocumentExchange> exchanges;
            List<IDocument> documents;
            List<IProcessingQueueItem> items;
            var source = new LinqToSqlUnitOfWorkFactory<FsgsDataContext>().SetDataContextProvider(() => new FsgsDataContext(connectionString));
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new FsgsConnectionQueryParam()).ToList();
                exchanges = from.ExchangeRepository.Query(new FsgsExchangeQueryParam()).ToList();
                documents = from.DocumentRepository.Query(new FsgsDocumentQueryParam { DirtyDocuments = true }).ToList();
                foreach (var transaction in exchanges.SelectMany(e => e.Transactions))
                {
                    transaction.MimeContent.Position = 0;
                    transaction.ZipContent.Position = 0;
                    foreach (var document in transaction.Documents)
                        Load(document);
                }
                foreach (var document in documents)
                    Load(document);
                items = from.ProcessingItemRepository.Query(new FsgsProcessingItemQueryParam()).ToList();
                foreach (var item in items)
                    item.Content.Position = 0;
            }

            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.Repositories;
                // A save finds what a row refers to in the base, so each kind is written before those that refer to it.
                var departments = connections.Select(c => c.Department).Where(d => d != null)
                    .GroupBy(d => d.Identifier).Select(g => g.First()).ToList();
                foreach (var department in departments)
                    to.DepartmentRepository.Save(department);
                scope.Commit();
                foreach (var connection in connections)
                    to.ConnectionRepository.Save(connection);
                scope.Commit();
                foreach (var exchange in exchanges)
                    to.ExchangeRepository.Save(exchange);
                foreach (var document in documents)
                    to.DocumentRepository.Save(document);
                scope.Commit();
                foreach (var item in items)
                    to.ProcessingItemRepository.Save(item);
                scope.Commit();
                progress.ReportProgress(string.Format("Органы статистики: перенесено {0}", departments.Count));
                progress.ReportProgress(string.Format("Соединения: перенесено {0}", connections.Count));
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
                progress.ReportProgress(string.Format("Очередь обработки: перенесено {0}", items.Count));
            }
        }

        /// <summary>
        /// Reads what a save of the document reads, while the other base is open: a document new to this
        /// base gets its store on the route read here, and its attachments are written with it.
        /// </summary>
        private static void Load(IDocument document)
        {
            document.RelatedConnectionIdentifier.ToString();
            document.Content.Position = 0;
            document.Signatures.ToList();
            foreach (var attachment in document.Attachments)
                Load(attachment);
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ФСГС");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore).ExchangeRepository;
                var exchanges = _dalFacade.GetRepositories(!toFileStore).ExchangeRepository.Query(new FsgsExchangeQueryParam()).ToList();
                foreach (var exchange in exchanges)
                {
                    foreach (var transaction in exchange.Transactions)
                    {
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
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            }
        }
    }
}
