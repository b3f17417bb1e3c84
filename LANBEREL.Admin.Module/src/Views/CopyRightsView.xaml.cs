/*
 * Code-behind for the rights-copy view: the constructor passes the view model to BaseView and then
 * builds the XAML-defined content with InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    /// <summary>
    /// Interaction logic for CopyRightsView.xaml
    /// </summary>
    public partial class CopyRightsView : BaseView<ICopyRightsViewModel>
    {
        public CopyRightsView(ICopyRightsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
