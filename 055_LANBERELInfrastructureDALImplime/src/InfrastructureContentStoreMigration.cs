using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Mappers;
using LANBEREL.Infrastructure.DAL.Implimentation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation
{
    /// <summary>
    /// Переносит архивы сертификатов организаций между базой данных и файлами: сохранение
    /// организации пишет только новые записи архива, поэтому каждая запись читается картой
    /// текущего хранилища и пишется картой другого, все в одной единице работы.
    /// </summary>
    public class InfrastructureContentStoreMigration : IInfrastructureContentStoreMigration
    {
        private readonly IInfrastructureUoWService _uowService;
        private readonly IApplicationSettingsService _settings;

        public InfrastructureContentStoreMigration(IInfrastructureUoWService uowService, IApplicationSettingsService settings)
        {
            _uowService = uowService;
            _settings = settings;
        }

        public bool SourceUsesFileStore(string connectionString)
        {
            throw new NotSupportedException();
        }

        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            throw new System.NotSupportedException();
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("Архивы сертификатов организаций");
            using (var scope = _uowService.GetScope())
            {
                var context = ((LinqToSqlUnitOfWork<InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current).Context;
                var count = Move(context.CompanyCertificatesHistories.ToList(), () => context, toFileStore);
                scope.Commit();
                progress.ReportProgress(string.Format("Архивы сертификатов: перенесено {0}", count));
            }
        }

        internal int Move(IList<CompanyCertificatesHistory> rows, Func<InfrastructureDataContext> context, bool toFileStore)
        {
            var from = Mapper(context, !toFileStore);
            var to = Mapper(context, toFileStore);
            foreach (var row in rows)
                to.MapBusinesToStorage(from.MapStorageToBusines(row), row);
            return rows.Count;
        }

        private AbstractCompanyCertificatesHistoryMapper Mapper(Func<InfrastructureDataContext> context, bool fileStore)
        {
            return fileStore
                ? new FsCompanyCertificatesHistoryMapper(context, new FilePathBuilder(_settings))
                : (AbstractCompanyCertificatesHistoryMapper)new DbCompanyCertificatesHistoryMapper(context);
        }
    }
}
