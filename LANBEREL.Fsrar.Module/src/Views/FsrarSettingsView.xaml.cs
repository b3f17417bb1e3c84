/*
 * Code-behind for the module settings view: it gives the settings view model to the base view,
 * then loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление настроек модуля ФСРАР
    /// </summary>
    internal partial class FsrarSettingsView : BaseView<IFsrarSettingsViewModel>
    {
        public FsrarSettingsView(IFsrarSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
