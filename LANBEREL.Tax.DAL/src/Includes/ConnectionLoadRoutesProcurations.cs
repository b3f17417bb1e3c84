using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель содержимого доверенностей маршрутов при обращении к соединению
    /// </summary>
    internal class ConnectionLoadRoutesProcurations : DecoratorInclude<IConnection>
    {
        /// <summary>
        /// Setup сборки обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // The Routes and each route's ProcurationContent must not be null, or the loop throws.
            _include.With<IConnection>(o =>
            {
                // Each stream is rewound to the start so that later readers get the full content.
                foreach (var route in o.Routes)
                    route.ProcurationContent.Position = 0;
                return o;
            });
        }
    }
}
