/*
 * Moves company certificate archives between database and file storage, and imports companies from
 * another database of this program. A move loads every history row of the current context, reads
 * each one through the mapper of the old store, writes it through the mapper of the new store, and
 * commits once. An import first collects all data inside a read-only scope on the source
 * connection and closes that scope. It then writes groups, companies and tax parameters into the
 * current store in three commits and reports the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Mappers;
using LANBEREL.Infrastructure.DAL.Implimentation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation
{
    /// <summary>
    /// Переносит архивы сертификатов организаций между базой данных и файлами: сохранение
    /// организации пишет только новые записи архива, поэтому каждая запись читается картой
    /// текущего хранилища и пишется картой другого, все в одной единице работы.
    /// Импортирует из другой базы организации с их группами, реквизитами, архивами сертификатов и
    /// параметрами налогообложения; строки базы, а не организаций (пользователи и их доступ,
    /// сессии, блокировки, отложенные действия, настройки), не переносятся.
    /// </summary>
    public class InfrastructureContentStoreMigration : IInfrastructureContentStoreMigration
    {
        private readonly IInfrastructureUoWService _uowService;
        private readonly IApplicationSettingsService _settings;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IApplicationDataState _appState;

        public InfrastructureContentStoreMigration(IInfrastructureUoWService uowService, IApplicationSettingsService settings,
            IInfrastructureDalFacade dalFacade, IApplicationDataState appState)
        {
            _uowService = uowService;
            _settings = settings;
            _dalFacade = dalFacade;
            _appState = appState;
        }

        /// <summary>
        /// Читает настройку так же, как ApplicationSettingsService (область Application; нет записи -
        /// значение по умолчанию, true), и организации, чтобы убедиться, что база читается.
        /// </summary>
        public bool SourceUsesFileStore(string connectionString)
        {
            try
            {
                // Listing companies makes a database with some other schema fail here; any
                // failure, including a setting value that cannot be converted, becomes an
                // InvalidOperationException with the cause inside.
                using (OpenSource(connectionString))
                {
                    var repositories = _dalFacade.Repositories;
                    repositories.CompaniesRepository.Query(new CompanyQueryParam()).ToList();
                    var setting = repositories.SettingsRepository
                        .Query(new SettingsQuery { Scope = SettingsScope.Application, Name = SettingsNames.UseFileStore })
                        .SingleOrDefault();
                    // Returns false only when a stored value converts to false.
                    return setting == null || Convert.ToBoolean(setting.Value);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("База данных не является базой данных этой программы", e);
            }
        }

        /// <summary>
        /// Группы создаются заново (хранилище дает им новые идентификаторы), поэтому организации
        /// связываются с группой того же имени; параметры налогообложения сохраняются после
        /// организаций, на которые ссылаются.
        /// </summary>
        public void ImportFrom(string connectionString, bool sourceUsesFileStore, string storageFolderPath, IProgressReport progress)
        {
            progress.ReportHeader("Организации");
            List<ICompanyGroup> groups;
            List<ICompany> companies;
            List<ITaxParams> taxParams;
            using (OpenSource(connectionString))
            {
                // Source repositories are built for the source's own storage mode and folder,
                // which may differ from this program's current ones.
                var source = _dalFacade.GetRepositories(sourceUsesFileStore, storageFolderPath);
                groups = source.CompanyGroupsRepository.GetAll().ToList();
                companies = source.CompaniesRepository.Query(new CompanyQueryParam()).ToList();
                foreach (var company in companies)
                {
                    // Реквизиты, история сертификатов и ее архивы читаются, пока исходная база открыта.
                    company.IsBankRequisitesChanged = company.BankRequisites != null;
                    company.IsCertificatesHistoryChanged = company.CertificatesHistory != null;
                    foreach (var record in company.CertificatesHistory ?? new ICompanyCertificatesHistoryRecord[0])
                    {
                        var content = record.DocumentsZipContent;
                    }
                }
                taxParams = source.TaxparamsRepository.Query(new TaxParamsQuery()).ToList();
            }

            using (var scope = _uowService.GetScope())
            {
                var target = _dalFacade.Repositories;
                // The filter calls HashSet.Add, which returns false for a name already in the
                // target or already seen in the source list; e.g. a target with {A} and a source
                // with A, B, B yield the single new group B.
                var names = new HashSet<string>(target.CompanyGroupsRepository.GetAll().Select(g => g.GroupName));
                var newGroups = groups.Where(g => names.Add(g.GroupName)).ToList();
                foreach (var group in newGroups)
                    target.CompanyGroupsRepository.Add(group);
                // The commit comes before the read-back, so targetGroups holds the new groups as
                // stored, with their new identifiers.
                scope.Commit();
                var targetGroups = target.CompanyGroupsRepository.GetAll().ToList();
                foreach (var company in companies)
                {
                    if (company.CompanyGroup != null)
                        company.CompanyGroup = targetGroups.FirstOrDefault(g => g.GroupName == company.CompanyGroup.GroupName);
                    target.CompaniesRepository.Save(company);
                }
                scope.Commit();
                // Соединения модулей находят свою организацию среди организаций приложения.
                _appState.CompaniesAvailableForCurrentUser = target.CompaniesRepository.Query(new CompanyQueryParam()).ToList();
                foreach (var taxParam in taxParams)
                    target.TaxparamsRepository.Save(taxParam);
                scope.Commit();
                // The group count covers only newly created groups, while the company and tax
                // parameter counts cover everything read from the source.
                progress.ReportProgress(string.Format("Группы организаций: перенесено {0}", newGroups.Count));
                progress.ReportProgress(string.Format("Организации: перенесено {0}", companies.Count));
                progress.ReportProgress(string.Format("Параметры налогообложения: перенесено {0}", taxParams.Count));
            }
        }

        /// <summary>
        /// Builds a read-only unit-of-work scope whose data context opens the given connection;
        /// callers dispose it with using, and every source read in this class happens inside such a
        /// block.
        /// </summary>
        private static IUnitOfWorkScope OpenSource(string connectionString)
        {
            return BaseUnitOfWorkService.StartReadonlyScope(new LinqToSqlUnitOfWorkFactory<InfrastructureDataContext>()
                .SetDataContextProvider(() => new InfrastructureDataContext(connectionString)));
        }

        public void MoveContent(bool toFileStore, IProgressReport progress)
        {
            progress.ReportHeader("Архивы сертификатов организаций");
            using (var scope = _uowService.GetScope())
            {
                // The cast requires the current unit of work to be a LINQ to SQL one over
                // InfrastructureDataContext; any other kind throws InvalidCastException.
                var context = ((LinqToSqlUnitOfWork<InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current).Context;
                // All rows are loaded first and both mappers share this one context, so the single
                // commit below writes every changed row.
                var count = Move(context.CompanyCertificatesHistories.ToList(), () => context, toFileStore);
                scope.Commit();
                progress.ReportProgress(string.Format("Архивы сертификатов: перенесено {0}", count));
            }
        }

        /// <summary>
        /// Returns the number of rows given, each rewritten once; an empty list changes nothing and
        /// returns 0.
        /// </summary>
        internal int Move(IList<CompanyCertificatesHistory> rows, Func<InfrastructureDataContext> context, bool toFileStore)
        {
            // The read side is the store being left: a move to files reads with the database
            // mapper and writes with the file mapper, and the reverse holds when toFileStore is
            // false.
            var from = Mapper(context, !toFileStore);
            var to = Mapper(context, toFileStore);
            foreach (var row in rows)
                to.MapBusinesToStorage(from.MapStorageToBusines(row), row);
            return rows.Count;
        }

        private AbstractCompanyCertificatesHistoryMapper Mapper(Func<InfrastructureDataContext> context, bool fileStore)
        {
            // The file mapper also gets a FilePathBuilder built from the settings; the database
            // mapper needs only the context.
            return fileStore
                ? new FsCompanyCertificatesHistoryMapper(context, new FilePathBuilder(_settings))
                : (AbstractCompanyCertificatesHistoryMapper)new DbCompanyCertificatesHistoryMapper(context);
        }
    }
}
