using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioSettingsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioSettingsView : BaseView<IPribevioSettingsViewModel>
    {
        public PribevioSettingsView(IPribevioSettingsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
