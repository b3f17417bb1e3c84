/*
 * Code-behind for the reporting-creation view, which passes its injected view model to BaseView
 * and loads its XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public partial class StartReportingCreationView : BaseView<IStartReportingCreationViewModel>
    {
        public StartReportingCreationView(IStartReportingCreationViewModel viewModel)
            :base(viewModel)
        {
            InitializeComponent();
        }
    }
}
