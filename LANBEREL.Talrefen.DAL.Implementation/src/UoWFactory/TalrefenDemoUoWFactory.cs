using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Talrefen.DAL.Implementation.UoWFactory
{
    /// <summary>
    /// Фабрика единиц работы РПН в демо-режиме.
    /// </summary>
    public class TalrefenDemoUoWFactory : TalrefenUoWFactory
    {
        public TalrefenDemoUoWFactory(IApplicationSettingsService settings)
            : base(settings)
        {
        }
    }
}
