/*
 * Code-behind for the access settings screen: the container supplies the view model, the base view
 * takes it, and then the XAML is built.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Admin.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    /// <summary>
    /// AccessSettingsView
    /// </summary>
    public partial class AccessSettingsView :  BaseView<IAccessSettingsViewModel> 
    {
        public AccessSettingsView(IAccessSettingsViewModel viewModel) : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
