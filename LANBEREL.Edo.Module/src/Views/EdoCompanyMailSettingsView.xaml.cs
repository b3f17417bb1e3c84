/*
 * Code-behind for company mail settings: the constructor passes the view model to the base view
 * and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanyMailSettingsView : BaseView<IEdoCompanyMailSettingsViewModel>
    {
        public EdoCompanyMailSettingsView(IEdoCompanyMailSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
