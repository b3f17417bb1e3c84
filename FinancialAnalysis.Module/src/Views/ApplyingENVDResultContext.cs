using FinancialAnalysis.LogicLayer.ENVD;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>Контекст для результата проверки о возможности применения ЕНВД</summary>
    public class ApplyingENVDResultContext
    {
        /// <summary>Конструктор</summary>
        /// <param name="company">Предприятие</param>
        /// <param name="result">Результат проверки</param>
        public ApplyingENVDResultContext(ICompany company, ИВозможностьПримененияЕНВД result)
        {
            // Both values are fixed at construction and cannot be replaced later, so the result
            // screen always shows the company and result it was opened with.
            Company = company;
            Result = result;
        }

        /// <summary>Предприятие</summary>
        public ICompany Company { get; private set; }

        /// <summary>Результат проверки</summary>
        public ИВозможностьПримененияЕНВД Result { get; private set; }
    }
}
