/*
 * WPF view for the company creation type screen. Its concrete view model reaches BaseView first,
 * then InitializeComponent builds the XAML content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyCreationTypeView.xaml
    /// </summary>
    public partial class CompanyCreationTypeView : BaseView<CompanyCreationTypeViewModel>
    {
        public CompanyCreationTypeView(CompanyCreationTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
