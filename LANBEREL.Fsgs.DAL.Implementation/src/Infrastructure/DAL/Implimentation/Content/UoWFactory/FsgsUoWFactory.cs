/*
 * Creates units of work for the Fsgs LINQ to SQL context. A single FilePathBuilder, backed by the
 * settings service, is built in the constructor and shared by every data context the provider
 * lambda constructs. Create delegates to the wrapped LinqToSqlUnitOfWorkFactory.
 */
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory
{
    /// <summary>
    /// Фабрика для получения объекта UnitOfWork
    /// </summary>
    public class FsgsUoWFactory : IFsgsUoWFactory
    {
        private readonly LinqToSqlUnitOfWorkFactory<FsgsDataContext> _linqFactory;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FsgsUoWFactory(IApplicationSettingsService settings)
        {
            // Uses the settings constructor, so the root directory is read from settings each time
            // a path is built.
            var pathBuilder = new FilePathBuilder(settings);
            this._linqFactory = new LinqToSqlUnitOfWorkFactory<FsgsDataContext>().
                SetDataContextProvider(() => new FsgsDataContext(pathBuilder, settings));
        }

        #region Implementation of IUnitOfWorkFactory

        public IUnitOfWork Create()
        {
            return this._linqFactory.Create();
        }

        #endregion
    }
}
