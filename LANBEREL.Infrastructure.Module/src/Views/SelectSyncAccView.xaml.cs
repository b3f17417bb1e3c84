/*
 * Code-behind for the sync-account choice dialog: it passes its view model to BaseView, loads the
 * XAML and returns that view model as the close-notification source.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for SelectSyncAccView.xaml
    /// </summary>
    public partial class SelectSyncAccView : BaseView<ISelectSyncAccViewModel>, INotifyCanCloseView
    {
        public SelectSyncAccView(ISelectSyncAccViewModel viewModel)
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
