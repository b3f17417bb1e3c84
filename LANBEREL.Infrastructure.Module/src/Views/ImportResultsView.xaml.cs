/*
 * Code-behind for the import results dialog: it loads the XAML and returns its view model as the
 * can-close notifier.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ImportResultsView.xaml
    /// </summary>
    public partial class ImportResultsView : BaseView<IImportResultsViewModel>, INotifyCanCloseView
    {
        public ImportResultsView(IImportResultsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
