/*
 * Offers the PeriodType choices plus the selected period and year, all read-only here and
 * change-notifying through INotifyPropertyChanged.
 */
using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.Module.Enums;
using System.ComponentModel;

namespace FinancialAnalysis.Module.Views
{
    public interface IMainTaxAnalysisStepViewModel : IViewModel, INotifyPropertyChanged
    {
        IEnumerable<PeriodType> Periods { get; }
        PeriodType SelectedPeriod { get; }
        int SelectedYear { get; }
    }
}
