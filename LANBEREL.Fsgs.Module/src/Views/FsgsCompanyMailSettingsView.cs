/*
 * WPF view for IFsgsCompanyMailSettingsViewModel; the constructor passes the view model to
 * BaseView and then builds the markup-defined controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsCompanyMailSettingsViewModel.
    /// </summary>
    public partial class FsgsCompanyMailSettingsView : BaseView<IFsgsCompanyMailSettingsViewModel>
    {
        public FsgsCompanyMailSettingsView(IFsgsCompanyMailSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
