using System;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Модель элемента списка количеств документов по идентификаторам маршрутов
    /// </summary>
    public class TaxRouteDocsCountInfo
    {
        /// <summary>
        /// Идентификатор маршрута
        /// </summary>
        public Guid RouteIdentifier { get; set; }

        /// <summary>
        /// Количество документов, привязанных к маршруту
        /// </summary>
        public long DocumentsCount { get; set; }
    }
}
