using LANBEREL.Edo.DAL.Implementation;

namespace LANBEREL.Edo.DAL.ImplementationDemo
{
    /// <summary>
    /// Сервис единиц работы ЭДО в демо-режиме.
    /// </summary>
    public class EdoUoWDemoService : EdoUoWService
    {
        public EdoUoWDemoService(IEdoUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
