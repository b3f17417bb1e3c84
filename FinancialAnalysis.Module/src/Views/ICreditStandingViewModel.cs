/*
 * Exposes credit standing rows as ICreditStandingTableAdapter items alongside error state, a chart
 * view model and a busy flag, all read-only.
 */
using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.LogicLayer.Entities;

namespace FinancialAnalysis.Module.Views
{
    public interface ICreditStandingViewModel : IViewModel, IWithCommandsViewModel
    {
        IEnumerable<ICreditStandingTableAdapter> SberbankTable { get; }

        bool HasErrors { get; }

        IEnumerable<string> Errors { get; }

        IChartViewModel ChartViewModel { get; }

        bool IsBusy { get; }
    }
}
