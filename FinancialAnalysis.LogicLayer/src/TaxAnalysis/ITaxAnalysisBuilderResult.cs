/*
 * Final builder step: Build produces the company's tax analysis report.
 */
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisBuilderResult
    {
        ITaxAnalysisCompanyReport Build();
    }
}
