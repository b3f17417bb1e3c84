using LANBEREL.Fsrar.DAL.Implementation.UoWFactory;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsrar.DAL.ImplementationDemo.UoWFactory
{
    /// <summary>
    /// Фабрика единиц работы ФСРАР в демо-режиме.
    /// </summary>
    public class FsrarDemoUoWFactory : FsrarUoWFactory
    {
        public FsrarDemoUoWFactory(IApplicationSettingsService settings)
            : base(settings)
        {
        }
    }
}
