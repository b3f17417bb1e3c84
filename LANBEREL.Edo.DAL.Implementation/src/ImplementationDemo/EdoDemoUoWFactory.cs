using LANBEREL.Edo.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Edo.DAL.ImplementationDemo
{
    /// <summary>
    /// Фабрика единиц работы ЭДО в демо-режиме.
    /// </summary>
    public class EdoDemoUoWFactory : EdoUoWFactory
    {
        public EdoDemoUoWFactory(IApplicationSettingsService settings)
            : base(settings)
        {
        }
    }
}
