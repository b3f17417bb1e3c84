using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Implementation.DataContext;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.CalviNia.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов КальвиНиа между базой данных и файлами: каждый
    /// документ читает через набор репозиториев текущего хранилища и сохраняет через набор
    /// другого, все в одной единице работы. Импорт из другой базы переносит подключения и
    /// документы с содержимым.
    /// </summary>
    public class CalviNiaContentStoreMigration : ICalviNiaContentStoreMigration
    {
        private readonly ICalviNiaUoWService _uowService;
        private readonly ICalviNiaDalFacade _dalFacade;

        public CalviNiaContentStoreMigration(ICalviNiaUoWService uowService, ICalviNiaDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Организации уже перенесены (модуль инфраструктуры идет первым). Содержимое документов
        /// читается, пока открыта другая база (прочитанное считается измененным и записывается);
        /// подключения записываются раньше документов, которые ищут свое подключение в базе.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("КальвиНиа");
            List<IConnection> connections;
            List<IDocument> documents;
            using (BaseUnitOfWorkService.StartReadonlyScope(new LinqToSqlUnitOfWorkFactory<CalviNiaDataContext>()
                .SetDataContextProvider(() => new CalviNiaDataContext(connectionString))))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new CalviNiaConnectionQueryParam()).ToList();
                documents = from.DocumentRepository.Query(new CalviNiaDocumentQueryParam()).ToList();
                foreach (var document in documents)
                    document.Content.Position = 0;
            }
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.Repositories;
                connections.ForEach(to.ConnectionRepository.Save);
                scope.Commit();
                documents.ForEach(to.DocumentRepository.Save);
                scope.Commit();
            }
            progress.ReportProgress(string.Format("Подключения: перенесено {0}", connections.Count));
            progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("КальвиНиа");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore, null).DocumentRepository;
                var documents = _dalFacade.GetRepositories(!toFileStore, null).DocumentRepository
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
