/*
 * Calculation parameters for УСН; the constructor passes the description file path straight to the
 * base Параметры class and adds nothing.
 */
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.USN
{
    /// <summary>
    /// Параметры для расчета УСН
    /// </summary>
    public class ПараметрыУСН : Параметры
    {
        public ПараметрыУСН(string путьФайлаОписания)
            : base(путьФайлаОписания)
        {
        }    
    }
}
