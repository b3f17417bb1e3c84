/*
 * Code-behind for the database cleanup view: the constructor passes the view model to BaseView and
 * then builds the XAML-defined content with InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    /// <summary>
    /// Interaction logic for DatabaseCleanupView.xaml
    /// </summary>
    public partial class DatabaseCleanupView : BaseView<IDatabaseCleanupViewModel>
    {
        public DatabaseCleanupView(IDatabaseCleanupViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
