/*
 * Code-behind for reporting management: the base view gets the view model, then the markup is
 * loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoReportingManagementView : BaseView<IEdoReportingManagementViewModel>
    {
        public EdoReportingManagementView(IEdoReportingManagementViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
