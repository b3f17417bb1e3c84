/*
 * Code-behind that passes the injected import view model to BaseView and loads the XAML layout.
 */
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    public partial class ImportCompaniesView : BaseView<IImportCompaniesViewModel>
    {
        public ImportCompaniesView(IImportCompaniesViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
