/*
 * Binds the reporting-settings XAML to an ICompanyReportingSettingsViewModel passed to the base
 * constructor before InitializeComponent runs.
 */
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyReportingSettingsView.xaml
    /// </summary>
    public partial class CompanyReportingSettingsView
    {
        public CompanyReportingSettingsView(ICompanyReportingSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }    
}
