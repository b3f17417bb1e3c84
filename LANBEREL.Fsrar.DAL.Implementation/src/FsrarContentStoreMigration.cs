using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsrar.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов ФСРАР с подписями между базой данных и файлами: каждый
    /// документ читает через набор репозиториев текущего хранилища и сохраняет через набор
    /// другого, все в одной единице работы. Импорт из другой базы переносит подключения (с
    /// лицензиями и местами деятельности) и документы (с содержимым и подписями).
    /// </summary>
    public class FsrarContentStoreMigration : IFsrarContentStoreMigration
    {
        private readonly IFsrarUoWService _uowService;
        private readonly IFsrarDalFacade _dalFacade;

        public FsrarContentStoreMigration(IFsrarUoWService uowService, IFsrarDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Организации уже перенесены (модуль инфраструктуры идет первым). Все, что прочтет
        /// сохранение (лицензии, места деятельности, содержимое, подписи и их содержимое; прочитанное
        /// содержимое считается измененным и записывается), читается, пока открыта другая база;
        /// подключения записываются раньше документов, которые ищут свое подключение в базе.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("ФСРАР");
            List<IConnection> connections;
            List<IDocument> documents;
            using (BaseUnitOfWorkService.StartReadonlyScope(new LinqToSqlUnitOfWorkFactory<FsrarDataContext>()
                .SetDataContextProvider(() => new FsrarDataContext(connectionString))))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new FsrarConnectionQueryParam()).ToList();
                foreach (var connection in connections)
                {
                    connection.Licenses.Count();
                    connection.ActivityAreas.Count();
                }
                documents = from.DocumentRepository.Query(new FsrarDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    foreach (var signature in document.Signatures)
                        signature.Content.Position = 0;
                }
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
            progress.ReportHeader("ФСРАР");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore, null).DocumentRepository;
                var documents = _dalFacade.GetRepositories(!toFileStore, null).DocumentRepository
                    .Query(new FsrarDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    foreach (var signature in document.Signatures)
                        signature.Content.Position = 0;
                    to.Save(document);
                }
                scope.Commit();
                progress.ReportProgress(string.Format("Документы: перенесено {0}", documents.Count));
            }
        }
    }
}
