/*
 * WPF view for the company type screen. It hands its view model to BaseView, then
 * InitializeComponent builds the XAML content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyTypeView.xaml
    /// </summary>
    public partial class CompanyTypeView : BaseView<ICompanyTypeViewModel>
    {
        public CompanyTypeView(ICompanyTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
