using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanyMailSettingsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public partial class PribevioCompanyMailSettingsView : BaseView<IPribevioCompanyMailSettingsViewModel>
    {
        public PribevioCompanyMailSettingsView(IPribevioCompanyMailSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
