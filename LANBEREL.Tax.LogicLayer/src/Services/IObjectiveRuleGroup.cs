using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Группа источников и правил выбора таблицы для записи в отчетную форму.
    /// </summary>
    public interface IObjectiveRuleGroup
    {
        /// <summary>
        /// Правило выбора таблицы для записи полученных данных.
        /// </summary>
        ISelectionRule SelectionRule { get; }

        /// <summary>
        /// Группа источников, которые необходимо призвести к цели, зависят от правила <see cref="SelectionRule"/>.
        /// </summary>
        IEnumerable<IObjectiveReportingData> ObjectiveDatas { get; }
    }
}
