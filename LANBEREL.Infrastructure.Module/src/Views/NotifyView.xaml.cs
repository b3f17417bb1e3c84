using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.WPF.NotifyIcon;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NotifyView.xaml: the view puts the program's icon in the notification
    /// area and hands it to the view model, through which the tray's balloons are shown.
    /// </summary>
    public partial class NotifyView : BaseView<INotifyViewModel>
    {
        public NotifyView(INotifyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            viewModel.InitNotify(new ProxyTaskbarIcon(new TaskbarIcon()), null);
        }
    }
}
