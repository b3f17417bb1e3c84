/*
 * Code-behind for the notices dialog: it passes its view model to BaseView, loads the XAML and
 * returns that view model as the close-notification source.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NoticesView.xaml
    /// </summary>
    public partial class NoticesView : BaseView<INoticesViewModel>, INotifyCanCloseView
    {
        public NoticesView(INoticesViewModel viewModel)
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
