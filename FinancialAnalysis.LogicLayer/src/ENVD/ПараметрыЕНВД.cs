/*
 * Passes the resource name to the shared Параметры base and adds nothing more.
 */
using Excel;
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // Параметры для оценки возможности применения ЕНВД.
    public class ПараметрыЕНВД : Параметры
    {
        public ПараметрыЕНВД(string путьФайлаОписания)
            : base(путьФайлаОписания)
        {
        }
    }
}
