using System.Collections.Generic;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation
{
    /// <summary>
    /// Переносит подразделения, должности и сотрудников организаций другой базы этой программы:
    /// читает их через репозитории модуля в единице работы над той базой и сохраняет через текущие.
    /// </summary>
    public class OrgStructureContentStoreMigration : IOrgStructureContentStoreMigration
    {
        private readonly IOrgStructureUoWService _uowService;
        private readonly IOrgStructureDalFacade _dalFacade;

        public OrgStructureContentStoreMigration(IOrgStructureUoWService uowService, IOrgStructureDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Подразделения, должности и сотрудники (с адресами, документом, местом рождения и трудовым
        /// договором) другой базы; организации уже перенесены.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("Организационная структура");
            List<IDivision> divisions;
            List<IPost> posts;
            List<IWorker> workers;
            var source = new LinqToSqlUnitOfWorkFactory<OrgStructureDataContext>().SetDataContextProvider(() => new OrgStructureDataContext(connectionString));
            using (BaseUnitOfWorkService.StartReadonlyScope(source))
            {
                // The mappers read every link of a row while it is listed, so nothing is left to load later.
                var from = _dalFacade.Repositories;
                divisions = from.DivisionRepository.Query(new DivisionQueryParam()).ToList();
                posts = from.PostRepository.Query(new PostQueryParam()).ToList();
                workers = from.WorkerRepository.Query(new WorkerQueryParam()).ToList();
            }

            using (var scope = _uowService.GetScope())
            {
                var to = _dalFacade.Repositories;
                // A worker's save finds its division and post in the base, so they are committed first.
                foreach (var division in divisions)
                    to.DivisionRepository.Save(division);
                foreach (var post in posts)
                    to.PostRepository.Save(post);
                scope.Commit();
                foreach (var worker in workers)
                    to.WorkerRepository.Save(worker);
                scope.Commit();
                progress.ReportProgress(string.Format("Подразделения: перенесено {0}", divisions.Count));
                progress.ReportProgress(string.Format("Должности: перенесено {0}", posts.Count));
                progress.ReportProgress(string.Format("Сотрудники: перенесено {0}", workers.Count));
            }
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("Организационная структура");
            // The org structure keeps no document contents, in the database or in files: nothing to move.
        }
    }
}
