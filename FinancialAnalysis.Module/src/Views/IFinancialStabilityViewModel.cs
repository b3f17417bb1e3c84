/*
 * Read-only view state: IAnalysisTableAdapter rows, an error flag with messages, an info dialog
 * request, a chart view model and a busy flag.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.LogicLayer.Entities;

namespace FinancialAnalysis.Module.Views
{
    public interface IFinancialStabilityViewModel : IViewModel, IWithCommandsViewModel
    {
        IEnumerable<IAnalysisTableAdapter> StabilityTable { get; }

        bool HasErrors { get; }

        IEnumerable<string> Errors { get; }

        UserDialogRequest InfoDialog { get; }

        IChartViewModel ChartViewModel { get; }

        bool IsBusy { get; }
    }
}
