using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.CalviNia.DAL.Implementation
{
    public class CalviNiaUoWService : BaseUnitOfWorkService, ICalviNiaUoWService
    {
        /// <summary>
        /// Passes the CalviNia factory to the base class as a plain IUnitOfWorkFactory.
        /// </summary>
        public CalviNiaUoWService(ICalviNiaUoWFactory uowFactory)
            : base(uowFactory)
        { 
        
        }
    }
}
