/*
 * Code-behind for the company's PFR reporting settings view: it gives the view model to BaseView,
 * then loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Настройки отчетности организации для ПФР.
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
