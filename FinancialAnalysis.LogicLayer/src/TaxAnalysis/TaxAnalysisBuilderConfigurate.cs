using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Starts a new builder for each company.
    /// </summary>
    public class TaxAnalysisBuilderConfigurate : ITaxAnalysisBuilderConfigurate
    {
        public ITaxAnalysisBuilder Configurate(ICompany company)
        {
            return new TaxAnalysisBuilder(company);
        }
    }
}
