using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Классификация показателя чтобы показать на какой класс по финансовой стабильности тянет выбранный показатель
    /// </summary>
    public interface ИКлассификацияПоказателя
    {
        /// <summary>
        /// Показатель
        /// </summary>
        string Показатель { get; }

        /// <summary>
        /// Параметры класса стабильности методу ИБД по навзанию критерия и его значению 
        /// </summary>
        IDictionary<КлассФС, double> ПараметрыКлассаСтабильности { get; }
    }
}
