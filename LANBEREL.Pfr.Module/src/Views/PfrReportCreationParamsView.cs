/*
 * Code-behind of the PFR report creation parameters view: it passes its injected view model to the
 * base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры создания отчета ПФР.
    /// </summary>
    public partial class PfrReportCreationParamsView : BaseView<IPfrReportParamsViewModel>
    {
        public PfrReportCreationParamsView(IPfrReportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
