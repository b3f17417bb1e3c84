/*
 * WPF view for the company reporting settings. The constructor passes the injected view model to
 * BaseView before InitializeComponent loads the XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyReportingSettingsView.xaml
    /// </summary>
    public partial class CompanyReportingSettingsView : BaseView<ICompanyReportingSettingsViewModel>
    {
        public CompanyReportingSettingsView(ICompanyReportingSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
