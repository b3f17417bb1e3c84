using System.Collections.Generic;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core
{
    /// <summary>
    /// Диаграмма документооборота содержит необходимые данные для определения поведения 
    /// системы ЭДО (Абонента, Оператора, РЦ). Правила проставления ЭЦП и правила перехода 
    /// состояний документов прописаны внутри кода.
    /// </summary>
    public interface IExchangeFlowConfig
    {
        /// <summary>
        /// All exchanges of the diagram. Per the type's summary, signing rules and state
        /// transitions are set in code, not here.
        /// </summary>
        IEnumerable<IExchangeConfig> Exchanges { get; set; }
    }
}
