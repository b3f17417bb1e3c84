using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.DAL.ImplementationDemo
{
    /// <summary>
    /// Сервис единиц работы РПН в демо-режиме.
    /// </summary>
    public class CalviNiaUoWDemoService : FixedIsolationLevelUnitOfWorkService, ICalviNiaUoWService
    {
        public CalviNiaUoWDemoService(ICalviNiaUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
