using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.DAL.Implementation.Repositories;
using LANBEREL.Services.DAL.Services;

namespace LANBEREL.Services.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое проверок контрагентов (заказанные выписки и бухгалтерскую отчетность)
    /// между базой данных и файлами: каждую запись читает через набор репозиториев текущего
    /// хранилища и сохраняет через набор другого, все в одной единице работы.
    /// </summary>
    public class ServicesContentStoreMigration : IServicesContentStoreMigration
    {
        private readonly IServicesUoWService _uowService;
        private readonly IApplicationSettingsService _settings;
        private readonly IInnFactory _innFactory;
        private readonly IOgrnFactory _ogrnFactory;
        private readonly IOkpoFactory _okpoFactory;

        public ServicesContentStoreMigration(IServicesUoWService uowService, IApplicationSettingsService settings,
            IInnFactory innFactory, IOgrnFactory ogrnFactory, IOkpoFactory okpoFactory)
        {
            _uowService = uowService;
            _settings = settings;
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _okpoFactory = okpoFactory;
        }

        /// <summary>
        /// Выписки и бухгалтерская отчетность хранятся без ссылки на организацию (по ИНН и ОГРН
        /// контрагента и справочнику контрагентов ЭДО, общему для базы): импорт организаций их не
        /// переносит.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("Проверка контрагентов");
            progress.ReportProgress("Выписки и бухгалтерская отчетность не относятся к организациям: не переносятся");
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("Проверка контрагентов");
            using (var scope = _uowService.GetScope())
            {
                var from = new RepositorySet(_settings, _innFactory, _ogrnFactory, _okpoFactory, !toFileStore);
                var to = new RepositorySet(_settings, _innFactory, _ogrnFactory, _okpoFactory, toFileStore);
                var orderedStatements = from.OrderedStatementRepository.Query(new DocumentQueryParam()).ToList();
                foreach (var statement in orderedStatements)
                {
                    // The content is read first: a statement writes it only once it has been read.
                    statement.Content = statement.Content;
                    to.OrderedStatementRepository.Save(statement);
                }
                var financialStatements = from.FinancialStatementRepository.Query(new FinancialStatementQueryParam()).ToList();
                foreach (var statement in financialStatements)
                {
                    statement.Content.Position = 0;
                    to.FinancialStatementRepository.Save(statement);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Выписки: перенесено {0}", orderedStatements.Count));
                progress.ReportProgress(string.Format("Бухгалтерская отчетность: перенесено {0}", financialStatements.Count));
            }
        }
    }
}
