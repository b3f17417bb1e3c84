/*
 * Code-behind for the support dialog: it passes its view model to BaseView, loads the XAML and
 * returns that view model as the close-notification source.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for SupportView.xaml
    /// </summary>
    public partial class SupportView : BaseView<ISupportViewModel>, INotifyCanCloseView
    {
        public SupportView(ISupportViewModel viewModel)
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
