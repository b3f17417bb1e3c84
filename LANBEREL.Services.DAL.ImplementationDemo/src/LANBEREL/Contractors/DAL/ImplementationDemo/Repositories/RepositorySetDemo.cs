/*
 * Builds repositories on demand, and each property read constructs a new instance. The
 * ordered-statement and financial-statement repositories receive a function that takes a database
 * context d and creates their mapper, so the mapper is bound to whatever context the repository
 * supplies later. The INN and OGRN factories from the constructor reach only the ordered-statement
 * mapper. The disabled-columns repository takes no arguments and finds its context itself.
 */
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.Services.DAL.ImplementationDemo.Repositories;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.ImplementationDemo.Mappers;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Services.DAL.FinancialReporting.Repositories;
using LANBEREL.Services.DAL.FinancialReporting.Entities;

namespace LANBEREL.Contractors.DAL.ImplementationDemo.Repositories
{
    /// <summary>
    /// Репозиторий фабрика запросов к БД
    /// </summary>
    class RepositorySetDemo : IServicesRepositorySet
    {
        protected IInnFactory _innFactory;
        protected IOgrnFactory _ogrnFactory;
        protected IOkpoFactory _okpoFactory;

        /// <summary>
        /// Конструктор репозитория фабрики
        /// </summary>
        /// <param name="innFactory"></param>
        /// <param name="ogrnFactory"></param>
        /// <param name="okpoFactory"></param>
        public RepositorySetDemo(IInnFactory innFactory, IOgrnFactory ogrnFactory, IOkpoFactory okpoFactory)
        {
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _okpoFactory = okpoFactory;
        }

        public IOrderedStatementRepository OrderedStatementRepository
        {
            // The lambda captures this set's factories, not a context, so each context the
            // repository passes in gets its own mapper built with the same INN and OGRN factories.
            get { return new OrderedStatementRepositoryDemo(d => new OrderedStatementMapper(d, _innFactory, _ogrnFactory)); }
        }
        public IFinancialStatementRepository FinancialStatementRepository
        {
            get { return new FinancialStatementRepository(d => new FinancialStatementMapper(d)); }
        }
        public Services.DAL.Repositories.IDisabledColumnsRepository DisabledColumnsRepository
        {
            // Takes no dependencies because it reads the context from the current unit of work
            // when each method runs.
            get { return new ServiceDisabledColumnsRepository(); }
        }
    }
}
