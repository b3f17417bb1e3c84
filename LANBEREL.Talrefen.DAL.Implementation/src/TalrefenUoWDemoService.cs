using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL.Implementation
{
    /// <summary>
    /// Сервис единиц работы РПН в демо-режиме.
    /// </summary>
    public class TalrefenUoWDemoService : FixedIsolationLevelUnitOfWorkService, ITalrefenUoWService
    {
        public TalrefenUoWDemoService(ITalrefenUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
