/*
 * Provides units of work through a LINQ to SQL unit-of-work factory. Each data context that
 * factory makes is built from the settings service and a file path builder made from those same
 * settings.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.CalviNia.DAL.Implementation.DataContext;
using LANBEREL.CalviNia.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.CalviNia.DAL.Implementation.UoWFactory
{
    public class CalviNiaUoWFactory : ICalviNiaUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<CalviNiaDataContext> _linqFactory;

        public CalviNiaUoWFactory(IApplicationSettingsService settings)
        {
            // All data contexts from this factory share one path builder. The provider lambda
            // builds a new CalviNiaDataContext on each call.
            FilePathBuilder pathBuilder = new FilePathBuilder(settings);
            
            _linqFactory = new LinqToSqlUnitOfWorkFactory<CalviNiaDataContext>()
                .SetDataContextProvider(() => new CalviNiaDataContext(pathBuilder, settings));
        }



        #region ICalviNiaUoWFactory

        /// <summary>
        /// Delegates entirely to the wrapped factory. The only setup this class adds is the data
        /// context provider registered in the constructor.
        /// </summary>
        public IUnitOfWork Create()
        {
            return _linqFactory.Create();
        }

        #endregion
    }
}
