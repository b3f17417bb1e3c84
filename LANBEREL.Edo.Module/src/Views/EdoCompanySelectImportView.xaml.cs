/*
 * Code-behind for choosing a company import; its constructor gives the view model to the base
 * view, then loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanySelectImportView : BaseView<IEdoCompanySelectImportViewModel>
    {
        public EdoCompanySelectImportView(IEdoCompanySelectImportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
