/*
 * Code-behind of the FSGS settings view: the constructor hands the view model to BaseView, then
 * builds the XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsSettingsViewModel.
    /// </summary>
    public partial class FsgsSettingsView : BaseView<IFsgsSettingsViewModel>
    {
        public FsgsSettingsView(IFsgsSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
