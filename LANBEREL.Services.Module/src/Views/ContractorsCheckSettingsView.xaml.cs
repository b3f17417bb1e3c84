/*
 * XAML view that passes its view model to BaseView, then loads its markup through
 * InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление настроек проверки контрагентов
    /// </summary>
    public partial class ContractorsCheckSettingsView : BaseView<IContractorsCheckSettingsViewModel>
    {
        public ContractorsCheckSettingsView(IContractorsCheckSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
