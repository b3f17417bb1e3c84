/*
 * WPF view for the CompanySync screen. The injected view model goes to BaseView, then
 * InitializeComponent loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanySyncView.xaml
    /// </summary>
    public partial class CompanySyncView : BaseView<ICompanySyncViewModel>
    {
        public CompanySyncView(ICompanySyncViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
