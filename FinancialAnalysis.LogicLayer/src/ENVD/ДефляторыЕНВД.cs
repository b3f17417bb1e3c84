using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // Дефляторы для расчета ЕНВД.
    // Отличаются от дефляторов для ЕУСН.
    public class ДефляторыЕНВД : Дефляторы
    {
        /// <summary>
        /// All loading is done by the base class from the given path.
        /// </summary>
        public ДефляторыЕНВД(string путьФайлаОписания)
            : base(путьФайлаОписания)
        {
        }
    }
}
