/*
 * Builds the services repositories on demand, and each property getter returns a new repository
 * instance. The order-statement and financial-statement repositories receive a mapper factory that
 * is called with a data context. Depending on the _useFileStore flag, that factory picks either a
 * file-store mapper, which locates content through FilePathBuilder, or a database mapper.
 */
using LANBEREL.Services.DAL.Repositories;
using Db = LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Services.DAL.Implementation.Content.Repositories;
using LANBEREL.Services.DAL.Implementation.EGRUL.Repositories;
using LANBEREL.Services.DAL.Implementation.FinancialReporting.Mappers;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL.Implementation.EGRUL.Mappers;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Services.DAL.FinancialReporting.Repositories;
using LANBEREL.Services.DAL.Implementation.FinancialReporting.Repositories;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.DAL.Implementation.Repositories
{
	// Represens set of services repositories
	internal class RepositorySet : IServicesRepositorySet
	{
        protected IInnFactory _innFactory;
        protected IOgrnFactory _ogrnFactory;
        protected IOkpoFactory _okpoFactory;
        
        protected IApplicationSettingsService _settings;
        protected bool _useFileStore;

        public RepositorySet(IApplicationSettingsService settings, IInnFactory innFactory, IOgrnFactory ogrnFactory, IOkpoFactory okpoFactory, bool? useFileStore = null)
        {
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _okpoFactory = okpoFactory;
            _settings = settings;

            // An explicit useFileStore argument wins. Only when it is null is the inf:UseFileStore
            // setting read, once, here, so later changes to the setting do not affect this set.
            _useFileStore = useFileStore ?? settings.GetSetting<bool>("inf:UseFileStore");
        }

        public IOrderedStatementRepository OrderedStatementRepository
        {
            get
            {
                // The lambda builds a mapper for whichever data context c it is called with,
                // creating a new FilePathBuilder on each file-store call; both mapper kinds also
                // receive the INN and OGRN factories.
                return new OrderedStatementRepository(c =>
                {
                    if (_useFileStore)
                    {
                        var pathBuilder = new FilePathBuilder(_settings);
                        return new FilestoreOrderedStatementMapper(pathBuilder, _innFactory, _ogrnFactory, c);
                    }
                    return new DatabaseOrderedStatementMapper(_innFactory, _ogrnFactory, c);
                });
            }
        }

        public IFinancialStatementRepository FinancialStatementRepository
        {
            get 
            {
                // Makes the same file-store or database choice as above, but the
                // financial-statement mappers take no INN or OGRN factories.
                return new FinancialStatementRepository(c =>
                {
                    if (_useFileStore)
                    {
                        var pathBuilder = new FilePathBuilder(_settings);
                        return new FilestoreFinancialStatementMapper(pathBuilder, c);
                    }
                    return new DatabaseFinancialStatementMapper(c);
                });
            }
        }

        public IDisabledColumnsRepository DisabledColumnsRepository
        {
            get
            {
                return new ServiceDisabledColumnsRepository();
            }
        }
	}
}
