using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation
{
    public class TalrefenUoWService : BaseUnitOfWorkService, ITalrefenUoWService
    {
        /// <summary>
        /// Passes the Talrefen factory to the base class as a plain IUnitOfWorkFactory.
        /// </summary>
        public TalrefenUoWService(ITalrefenUoWFactory uowFactory)
            : base(uowFactory)
        { 
        
        }
    }
}
