/*
 * Fixes the company for a tax analysis and returns the builder to continue setup.
 */
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisBuilderConfigurate
    {
        ITaxAnalysisBuilder Configurate(ICompany company);
    }
}
