/*
 * Code-behind for the tree settings view. It is built around its view model and, as the module's
 * tree settings view, forwards Save to that view model, which persists the grouping mode.
 */
using LANBEREL.Fsgs.Module;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsgsTreeSettingsView.xaml
    /// </summary>
    public partial class FsgsTreeSettingsView : BaseView<IFsgsTreeSettingsViewModel>, IModuleTreeSettingsView
    {
        public FsgsTreeSettingsView(IFsgsTreeSettingsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        public void Save()
        {
            ViewModel.Save();
        }
    }
}
