using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NotifyView.xaml
    /// </summary>
    public partial class NotifyView : BaseView<INotifyViewModel>
    {
        public NotifyView(INotifyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
