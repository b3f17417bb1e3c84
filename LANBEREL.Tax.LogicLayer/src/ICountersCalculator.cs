using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer
{
    /// <summary>
    /// Данные о не обработанных документов в маршрутах.
    /// </summary>
    public interface ICountersCalculator
    {
        /// <summary>
        /// Вычислить не обработанные в маршрутах.
        /// </summary>
        /// <param name="routeIdentifiers">Идентификаторы маршрутов.</param>
        /// <returns>Данные о маршрутах.</returns>
        IEnumerable<TaxCountersInfo> Calculate(IEnumerable<Guid> routeIdentifiers);
    }
}
