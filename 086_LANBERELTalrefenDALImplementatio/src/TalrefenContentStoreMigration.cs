using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Talrefen.DAL.Implementation.Repositories;
using LANBEREL.Talrefen.DAL.QueryObjects;

namespace LANBEREL.Talrefen.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов Талрефен между базой данных и файлами: каждый
    /// документ читает через набор репозиториев текущего хранилища и сохраняет через набор
    /// другого, все в одной единице работы.
    /// </summary>
    public class TalrefenContentStoreMigration : ITalrefenContentStoreMigration
    {
        private readonly ITalrefenUoWService _uowService;
        private readonly IApplicationSettingsService _settings;
        private readonly IApplicationDataState _appState;

        public TalrefenContentStoreMigration(ITalrefenUoWService uowService, IApplicationSettingsService settings, IApplicationDataState appState)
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
            progress.ReportHeader("Талрефен");
            using (var scope = _uowService.GetScope())
            {
                var to = new RepositorySet(_settings, _appState, toFileStore).DocumentRepository;
                var documents = new RepositorySet(_settings, _appState, !toFileStore).DocumentRepository
                    .Query(new TalrefenDocumentQueryParam()).ToList();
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
