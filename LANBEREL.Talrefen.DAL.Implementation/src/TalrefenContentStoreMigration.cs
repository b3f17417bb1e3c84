using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation
{
    /// <summary>
    /// Переносит содержимое документов Талрефен между базой данных и файлами: каждый
    /// документ читает через набор репозиториев текущего хранилища и сохраняет через набор
    /// другого, все в одной единице работы. Импорт из другой базы переносит подключения и
    /// документы (с содержимым и вложениями).
    /// </summary>
    public class TalrefenContentStoreMigration : ITalrefenContentStoreMigration
    {
        private readonly ITalrefenUoWService _uowService;
        private readonly ITalrefenDalFacade _dalFacade;

        public TalrefenContentStoreMigration(ITalrefenUoWService uowService, ITalrefenDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Организации уже перенесены (модуль инфраструктуры идет первым). Содержимое документов и
        /// вложений, которое прочтет сохранение, читается, пока открыта другая база (прочитанное
        /// содержимое документа считается измененным и записывается); подключения записываются
        /// раньше документов, которые ищут свое подключение в базе.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("Талрефен");
            List<IConnection> connections;
            List<IDocument> documents;
            using (BaseUnitOfWorkService.StartReadonlyScope(new LinqToSqlUnitOfWorkFactory<TalrefenDataContext>()
                .SetDataContextProvider(() => new TalrefenDataContext(connectionString))))
            {
                var from = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                connections = from.ConnectionRepository.Query(new TalrefenConnectionQueryParam()).ToList();
                documents = from.DocumentRepository.Query(new TalrefenDocumentQueryParam()).ToList();
                foreach (var document in documents)
                {
                    document.Content.Position = 0;
                    foreach (var attachment in document.Attachments)
                        attachment.Content.Position = 0;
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
            progress.ReportHeader("Талрефен");
            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.GetRepositories(toFileStore, null).DocumentRepository;
                var documents = _dalFacade.GetRepositories(!toFileStore, null).DocumentRepository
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
