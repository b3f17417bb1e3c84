using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NotProcessedMessagesView.xaml
    /// </summary>
    public partial class NotProcessedMessagesView : BaseView<INotProcessedMessagesViewModel>
    {
        /// <summary>
        /// The view opens at the height of the main window at its start.
        /// </summary>
        public NotProcessedMessagesView(INotProcessedMessagesViewModel viewModel, double startHeight)
            : base(viewModel)
        {
            InitializeComponent();
            Height = startHeight;
        }
    }
}
