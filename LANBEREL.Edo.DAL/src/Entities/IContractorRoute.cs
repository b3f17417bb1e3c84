using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Маршрут обмена
    /// </summary>
    public interface IContractorRoute
    {
        /// <summary>
        /// Идентификатор поставщика маршрута
        /// </summary>
        Guid ConnectionIdentifier { get; }

        /// <summary>
        /// Статус отправки приглашений
        /// </summary>
        ContractorRouteState State { get; set; }
    }
}
