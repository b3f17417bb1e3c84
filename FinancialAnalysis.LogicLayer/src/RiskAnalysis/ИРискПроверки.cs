using System.Collections.Generic;

namespace FinancialAnalysis.LogicLayer.RiskAnalysis
{
    /// <summary>
    /// Обзорная часть анализа по отдельной проверке или анализу
    /// </summary>
    public interface ИРискПроверки
    {
        /// <summary>
        /// Вывод - есть ли риск
        /// </summary>
        Shared.Enums.РискПроверки РискПроверки { get; }

        /// <summary>
        /// Описания проверки
        /// </summary>
        IEnumerable<string> Описание { get; }
    }
}
