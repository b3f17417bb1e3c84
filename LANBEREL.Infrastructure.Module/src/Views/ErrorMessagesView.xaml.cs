using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ErrorMessagesView.xaml
    /// </summary>
    public partial class ErrorMessagesView : BaseView<IErrorMessagesViewModel>
    {
        /// <summary>
        /// The view opens at the height of the main window at its start.
        /// </summary>
        public ErrorMessagesView(IErrorMessagesViewModel viewModel, double startHeight)
            : base(viewModel)
        {
            InitializeComponent();
            Height = startHeight;
        }
    }
}
