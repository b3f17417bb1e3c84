using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory;

namespace LANBEREL.Pribevio.DAL.ImplementationDemo
{
    /// <summary>
    /// Фасад данных ФСС в демо-режиме: работает с той же базой, что и обычный.
    /// </summary>
    public class PribevioDalFacadeDemo : PribevioDalFacade
    {
        public PribevioDalFacadeDemo(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
            : base(settingsSvc, appState)
        {
        }
    }

    /// <summary>
    /// Сервис единиц работы ФСС в демо-режиме.
    /// </summary>
    public class PribevioUoWDemoService : PribevioUoWService
    {
        public PribevioUoWDemoService(IPribevioUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}

namespace LANBEREL.Pribevio.DAL.Implementation
{
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory;

    /// <summary>
    /// Фабрика единиц работы ФСС в демо-режиме.
    /// </summary>
    public class PribevioDemoUoWFactory : PribevioUoWFactory
    {
        public PribevioDemoUoWFactory(IApplicationSettingsService settings)
            : base(settings)
        {
        }
    }
}
