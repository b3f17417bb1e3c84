using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.ImplementationDemo
{
    /// <summary>
    /// Сервис единиц работы ФСРАР в демо-режиме.
    /// </summary>
    public class FsrarUoWDemoService : FixedIsolationLevelUnitOfWorkService, IFsrarUoWService
    {
        public FsrarUoWDemoService(IFsrarUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
