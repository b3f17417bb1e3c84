/*
 * Deflators for УСН checks; the constructor passes the description file path straight to the base
 * Дефляторы class and adds nothing.
 */
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.USN
{
    /// <summary>
    /// Дефляторы для определения УСН
    /// </summary>
    public class ДефляторыУСН : Дефляторы
    {
        public ДефляторыУСН(string путьФайлаОписания)
            : base(путьФайлаОписания)
        {
        }
    }
}
