using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для ICompanyReportingSettingsViewModel (разметка не задана: модель представления отображается шаблоном данных).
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
