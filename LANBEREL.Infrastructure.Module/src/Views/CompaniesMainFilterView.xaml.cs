/*
 * Code-behind for the main-page companies filter: the view model is passed to BaseView and the
 * XAML is loaded, with no further logic.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompaniesMainFilterView.xaml
    /// </summary>
    public partial class CompaniesMainFilterView : BaseView<ICompaniesMainFilterViewModel>
    {
        public CompaniesMainFilterView(ICompaniesMainFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
