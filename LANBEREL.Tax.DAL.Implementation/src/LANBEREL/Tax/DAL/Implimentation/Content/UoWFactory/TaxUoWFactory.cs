/*
 * Hands out Linq-to-SQL units of work over TaxDataContext. The constructor builds one
 * FilePathBuilder from the settings, and every data context the provider lambda creates shares it.
 * Create only forwards to the generic factory.
 */
using System.Data.Linq;

using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Repositories;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Tax.DAL.Implimentation.Content.UoWFactory
{
    public class TaxUoWFactory: ITaxUoWFactory
    {
        private readonly LinqToSqlUnitOfWorkFactory<TaxDataContext> _linqContext;
        public TaxUoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            // The lambda is stored rather than run here. Each call builds a fresh TaxDataContext
            // with the same path builder and settings.
            _linqContext = new LinqToSqlUnitOfWorkFactory<TaxDataContext>().SetDataContextProvider(() => new TaxDataContext(pathBuilder, settings));
        }

        public IUnitOfWork Create()
        {
            return _linqContext.Create();
        }
    }
}
