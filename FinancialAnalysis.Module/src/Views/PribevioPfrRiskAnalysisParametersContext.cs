using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Контекст дополнительных параметров анализа.
    /// </summary>
    public class PribevioPfrRiskAnalysisParametersContext
    {
        /// <summary>
        /// Создает экземпляр PribevioPfrRiskAnalysisParametersContext.
        /// </summary>
        /// <param name="company">Юридическое лицо.</param>
        /// <param name="year">Год анализа.</param>
        public PribevioPfrRiskAnalysisParametersContext(ICompany company, int year)
        {
            // Only company and year are set here, so ApplyingParametrs always stays null for
            // contexts built by this constructor.
            Company = company;
            Year = year;
        }

        /// <summary>
        /// Получает или задает компанию.
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// Получает или задает год анализа.
        /// </summary>
        public int Year { get; private set; }

        /// <summary>
        /// Получает или задает доп. сведения.
        /// </summary>
        public ИДополнительныеСведения ApplyingParametrs { get; private set; }
    }
}
