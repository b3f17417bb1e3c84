/*
 * Hosts the updater-progress dialog XAML and binds it to the injected
 * IUpdaterProcessDialogViewModel, which the base view receives through its constructor.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdaterProcessDialogView.xaml
    /// </summary>
    public partial class UpdaterProcessDialogView : BaseView<IUpdaterProcessDialogViewModel>
    {
        public UpdaterProcessDialogView(IUpdaterProcessDialogViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
