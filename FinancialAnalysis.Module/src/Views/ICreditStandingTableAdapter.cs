/*
 * Row shape for ICreditStandingViewModel's table: an indicator table plus class description.
 */
using FinancialAnalysis.LogicLayer.CreditStanding;

namespace FinancialAnalysis.Module.Views
{
    public interface ICreditStandingTableAdapter
    {
        ИТаблицаПоказателейСКС Table { get; }
        string ClassDescription { get; }
    }
}
