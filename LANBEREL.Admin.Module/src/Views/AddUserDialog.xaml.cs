/*
 * Code-behind for the add-user dialog: it takes its view model from the container through the base
 * view, then builds the XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    /// <summary>
    /// AddUserDialogView
    /// </summary>
    public partial class AddUserDialogView: BaseView<IAddUserDialogViewModel>
    {
        public AddUserDialogView(IAddUserDialogViewModel viewModel) : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
