using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.CalviNia.DAL.Implementation.Repositories;
using LANBEREL.CalviNia.DAL.QueryObjects;

namespace LANBEREL.CalviNia.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов КальвиНиа между базой данных и файлами: каждый
    /// документ читает через набор репозиториев текущего хранилища и сохраняет через набор
    /// другого, все в одной единице работы.
    /// </summary>
    public class CalviNiaContentStoreMigration : ICalviNiaContentStoreMigration
    {
        private readonly ICalviNiaUoWService _uowService;
        private readonly IApplicationSettingsService _settings;
        private readonly IApplicationDataState _appState;

        public CalviNiaContentStoreMigration(ICalviNiaUoWService uowService, IApplicationSettingsService settings, IApplicationDataState appState)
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
            progress.ReportHeader("КальвиНиа");
            using (var scope = _uowService.GetScope())
            {
                var to = new RepositorySet(_settings, _appState, toFileStore).DocumentRepository;
                var documents = new RepositorySet(_settings, _appState, !toFileStore).DocumentRepository
                    .Query(new CalviNiaDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    to.Save(document);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            }
        }
    }
}
