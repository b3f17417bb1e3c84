/*
 * Row shape for IFinancialStabilityViewModel.StabilityTable: an indicator table plus class
 * description.
 */
using FinancialAnalysis.LogicLayer.FinancialStability;

namespace FinancialAnalysis.Module.Views
{
    public interface IAnalysisTableAdapter
    {
        ИТаблицаПоказателейФС Table { get; }
        string ClassDescription { get; }
    }
}
