using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoSettingsView : BaseView<IEdoSettingsViewModel>
    {
        /// <summary>
        /// Вид для настроек модуля ЭДО
        /// </summary>
        /// <param name="viewModel"></param>
        public EdoSettingsView(IEdoSettingsViewModel viewModel) : base(viewModel)
        {
            // All state and commands come from the view model handed to the base view.
            InitializeComponent();
        }
    }
}
