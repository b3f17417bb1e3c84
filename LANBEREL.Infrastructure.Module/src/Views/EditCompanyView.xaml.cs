/*
 * Code-behind for a company editing view bound to an IEditCompanyViewModel, letting that view
 * model set the AllowSyncCheckBox state directly through a callback.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{   
    /// <summary>
    /// Логика взаимодействия для EditCompanyView.xaml
    /// </summary>
    internal partial class EditCompanyView : BaseView<IEditCompanyViewModel>
    {
        public EditCompanyView(IEditCompanyViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            // The callback is assigned after InitializeComponent, so any call from the view model
            // finds AllowSyncCheckBox already created.
            ViewModel.SetAllowSyncInViewTo = SetAllowSyncTo;
        }

        public void SetAllowSyncTo(bool value)
        {
            this.AllowSyncCheckBox.IsChecked=value;
        }
    }
}
