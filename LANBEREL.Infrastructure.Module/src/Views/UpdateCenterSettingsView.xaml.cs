/*
 * Hosts the update-center settings XAML and binds it to the injected
 * IUpdateCenterSettingsViewModel, which the base view receives through its constructor.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCenterSettingsView.xaml
    /// </summary>
    public partial class UpdateCenterSettingsView : BaseView<IUpdateCenterSettingsViewModel>
    {
        public UpdateCenterSettingsView(IUpdateCenterSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
