/*
 * Copies stored content from one storage to another. ImportFrom opens a read-only unit of work
 * over the database named by a connection string. It loads every record with its lazily read
 * parts, rewinds their streams, and keeps them in lists after that scope ends. It then saves those
 * lists through the current repositories inside a writing scope, committing in three steps.
 * MoveContent stays in one writing scope: it rereads documents and exchanges through the
 * repositories of one storage kind and saves them through the other kind. Both methods report a
 * header first and counts last.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pribevio.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов ФСС (с подписями и вложениями) и транзакций документооборотов
    /// (MIME и пакеты) между базой данных и файлами: каждую запись читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class PribevioContentStoreMigration : IPribevioContentStoreMigration
    {
        /// <summary>
        /// Supplies the writing scope; every commit in this class goes through the scope it
        /// returns.
        /// </summary>
        private readonly IPribevioUoWService _uowService;
        /// <summary>
        /// Supplies repository sets: either the current one, or one picked by a storage-kind flag
        /// and an optional folder.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;

        public PribevioContentStoreMigration(IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Читает в единице работы над другой базой соединения организаций, документообороты (с
        /// транзакциями и их документами), документы вне документооборотов, больничные листы,
        /// недоступную отчетность и очередь обработки, загружая все, что прочтет их сохранение;
        /// сохраняет их в текущую базу, фиксируя каждый вид до тех, что на него ссылаются (запись
        /// находит связанную запросом к базе).
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            // Printed before any work, so a failed run leaves the header in the report with no
            // counts after it.
            progress.ReportHeader("ФСС");
            // Declared outside both scopes so that entities read in the first scope can still be
            // saved in the second.
            List<IConnection> connections;
            List<IDocumentExchange> exchanges;
            List<IDocument> documents;
            List<IDisabiltySheet> sheets;
            List<IDisabledReporting> disabledReportings;
            List<IProcessingQueueItem> items;
            // The factory builds a new data context over the given connection string whenever one
            // is needed, so these reads go to that database and not to the current one.
            var source = new LinqToSqlUnitOfWorkFactory<PribevioDataContext>().SetDataContextProvider(() => new PribevioDataContext(connectionString));
            // The saves happen after this block, in the current store's scope, so every lazily
            // read part is forced to load here.
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                // The flag and folder describe how the source keeps its content; for example, true
                // with a folder means content is read from files under storageFolderPath.
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new PribevioConnectionQueryParam()).ToList();
                exchanges = from.ExchangeRepository.Query(new PribevioExchangeQueryParam()).ToList();
                // Transactions and their documents are reached only through exchanges, so they are
                // touched here to load them together with each exchange.
                foreach (var transaction in exchanges.SelectMany(e => e.Transactions))
                {
                    // Touching each stream loads it, and setting it to 0 lets the later save read
                    // it from its start.
                    transaction.MimeContent.Position = 0;
                    transaction.PackageContent.Position = 0;
                    transaction.Documents.ToList().ForEach(Load);
                }
                // DirtyDocuments narrows this query; documents reached through transactions were
                // already loaded above.
                documents = from.DocumentRepository.Query(new PribevioDocumentQueryParam { DirtyDocuments = true }).ToList();
                documents.ForEach(Load);
                sheets = from.DisabiltySheetRepository.Query(new DisabiltySheetQueryParam()).ToList();
                sheets.ForEach(s => s.Content.Position = 0);
                // Only queried; nothing inside these records is touched before they are saved.
                disabledReportings = from.DisabledReportingRepository.Query(new PribevioDisabledReportingQueryParam()).ToList();
                items = from.ProcessingItemRepository.Query(new PribevioProcessingItemQueryParam()).ToList();
                items.ForEach(i => i.Content.Position = 0);
            }
            using (var scope = _uowService.GetScope())
            {
                // With no arguments this is the current storage's set, working inside the scope
                // just opened.
                var to = _dalFacade.Repositories;
                // Connections are saved and committed alone, so that the exchange and document
                // saves that follow, which query the database for them, can already find them.
                connections.ForEach(to.ConnectionRepository.Save);
                scope.Commit();
                exchanges.ForEach(to.ExchangeRepository.Save);
                documents.ForEach(to.DocumentRepository.Save);
                sheets.ForEach(to.DisabiltySheetRepository.Save);
                disabledReportings.ForEach(to.DisabledReportingRepository.Save);
                // Exchanges, documents, sheets and reportings share this commit; processing items
                // are saved only after these rows exist, and they get the last commit.
                scope.Commit();
                items.ForEach(to.ProcessingItemRepository.Save);
                scope.Commit();
            }
            // The counts are list sizes, printed only after all three commits; if any save throws,
            // no count is printed.
            progress.ReportProgress(string.Format("Соединения: перенесено {0}", connections.Count));
            progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            progress.ReportProgress(string.Format("Больничные листы: перенесено {0}", sheets.Count));
            progress.ReportProgress(string.Format("Недоступная отчетность: перенесено {0}", disabledReportings.Count));
            progress.ReportProgress(string.Format("Очередь обработки: перенесено {0}", items.Count));
        }

        /// <summary>
        /// Загружает то, что сохранение документа читает лениво: содержимое, соединение (по нему
        /// создается хранилище документа), подписи, вложения и работников.
        /// </summary>
        private static void Load(IDocument document)
        {
            // Touches the content so it loads now, and leaves it at 0 for the save.
            document.Content.Position = 0;
            // The value is discarded; reading it loads the connection while the source scope is
            // still open.
            _ = document.RelatedConnectionIdentifier;
            foreach (var signature in document.Signatures)
                signature.Content.Position = 0;
            foreach (var attachment in document.Attachments)
                attachment.Content.Position = 0;
            // The resulting list is thrown away; enumerating only forces the collection to load.
            document.EmploeeDocuments.ToList();
        }

        /// <summary>
        /// Reads and writes share one scope here, and there is a single commit, so nothing saved in
        /// either loop is committed until both loops finish. For example, toFileStore true reads
        /// through the database set and saves through the file set; no folder is passed for either.
        /// </summary>
        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ФСС");
            using (var scope = _uowService.GetScope())
            {
                var from = _dalFacade.GetRepositories(!toFileStore, null);
                var to = _dalFacade.GetRepositories(toFileStore, null);
                // Queried without DirtyDocuments, unlike the document query in ImportFrom.
                var documents = from.DocumentRepository.Query(new PribevioDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    foreach (var signature in document.Signatures)
                        signature.Content.Position = 0;
                    foreach (var attachment in document.Attachments)
                        attachment.Content.Position = 0;
                    // Documents are saved before exchanges; both loops rewind every content stream
                    // before each Save.
                    to.DocumentRepository.Save(document);
                }
                var exchanges = from.ExchangeRepository.Query(new PribevioExchangeQueryParam()).ToList();
                foreach (var exchange in exchanges)
                {
                    foreach (var transaction in exchange.Transactions)
                    {
                        transaction.MimeContent.Position = 0;
                        transaction.PackageContent.Position = 0;
                    }
                    to.ExchangeRepository.Save(exchange);
                }
                scope.Commit();
                // Reported after the commit but still inside the scope.
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            }
        }
    }
}
