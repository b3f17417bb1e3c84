using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pribevio.DAL.Implementation.Repositories;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pribevio.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов ФСС (с подписями и вложениями) и транзакций документооборотов
    /// (MIME и пакеты) между базой данных и файлами: каждую запись читает через набор репозиториев
    /// текущего хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class PribevioContentStoreMigration : IPribevioContentStoreMigration
    {
        private readonly IPribevioUoWService _uowService;
        private readonly IApplicationSettingsService _settings;
        private readonly IApplicationDataState _appState;

        public PribevioContentStoreMigration(IPribevioUoWService uowService, IApplicationSettingsService settings, IApplicationDataState appState)
        {
            _uowService = uowService;
            _settings = settings;
            _appState = appState;
        }

        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            throw new System.NotSupportedException();
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ФСС");
            using (var scope = _uowService.GetScope())
            {
                var from = new RepositorySet(_settings, _appState, !toFileStore);
                var to = new RepositorySet(_settings, _appState, toFileStore);
                var documents = from.DocumentRepository.Query(new PribevioDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    foreach (var signature in document.Signatures)
                        signature.Content.Position = 0;
                    foreach (var attachment in document.Attachments)
                        attachment.Content.Position = 0;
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
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
                progress.ReportProgress(string.Format("Документообороты: перенесено {0}", exchanges.Count));
            }
        }
    }
}
