/*
 * Code-behind for the companies filter panel, which hands ICompaniesFilterViewModel to BaseView
 * and loads the XAML; all filtering lives in the view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompaniesFilterView.xaml
    /// </summary>
    public partial class CompaniesFilterView : BaseView<ICompaniesFilterViewModel>
    {
        public CompaniesFilterView(ICompaniesFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
