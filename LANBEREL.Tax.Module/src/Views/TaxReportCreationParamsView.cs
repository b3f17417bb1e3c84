using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxReportParamsViewModel: the parameters of a new report.
    /// </summary>
    public partial class TaxReportCreationParamsView : BaseView<ITaxReportParamsViewModel>
    {
        public TaxReportCreationParamsView(ITaxReportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
