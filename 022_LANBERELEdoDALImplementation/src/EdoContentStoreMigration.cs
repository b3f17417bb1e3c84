using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов ЭДО (с подписями и вложениями) и сообщений (MIME и архивы)
    /// между базой данных и файлами: каждую запись читает через набор репозиториев текущего
    /// хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class EdoContentStoreMigration : IEdoContentStoreMigration
    {
        private readonly IEdoUoWService _uowService;
        private readonly IMessageMimeStrategy _mimeStrategy;
        private readonly IApplicationSettingsService _settings;
        private readonly IApplicationDataState _appState;

        public EdoContentStoreMigration(IEdoUoWService uowService, IMessageMimeStrategy mimeStrategy,
            IApplicationSettingsService settings, IApplicationDataState appState)
        {
            _uowService = uowService;
            _mimeStrategy = mimeStrategy;
            _settings = settings;
            _appState = appState;
        }

        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            throw new System.NotSupportedException();
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("ЭДО");
            using (var scope = _uowService.GetScope())
            {
                var from = new RepositorySet(_mimeStrategy, _settings, _appState, !toFileStore);
                var to = new RepositorySet(_mimeStrategy, _settings, _appState, toFileStore);
                var messages = from.MessageRepository.Query(new EdoMessageQueryParam()).ToList();
                foreach (var message in messages)
                {
                    message.MimeContent.Position = 0;
                    message.ZipContent.Position = 0;
                    to.MessageRepository.Save(message);
                }
                var documents = from.DocumentRepository.Query(new EdoDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    foreach (var member in new IEdoExchangeMember[] { document }.Concat(document.Attachments))
                    {
                        member.Content.Position = 0;
                        foreach (var signature in member.DocumentSignatures)
                            signature.Content.Position = 0;
                    }
                    to.DocumentRepository.Save(document);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Сообщения: перенесено {0}", messages.Count));
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            }
        }
    }
}
