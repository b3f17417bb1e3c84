/*
 * Hands the injected view model to the base view, then builds the controls declared in this view's
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioReportParamsViewModel.
    /// </summary>
    public partial class PribevioReportCreationParamsView : BaseView<IPribevioReportParamsViewModel>
    {
        public PribevioReportCreationParamsView(IPribevioReportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
