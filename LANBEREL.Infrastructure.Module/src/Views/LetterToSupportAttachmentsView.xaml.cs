/*
 * Code-behind for the support-letter attachments dialog: it loads the XAML and returns its view
 * model as the can-close notifier.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for LetterToSupportAttachmentsView.xaml
    /// </summary>
    public partial class LetterToSupportAttachmentsView : BaseView<ILetterToSupportAttachmentsViewModel>, INotifyCanCloseView
    {
        public LetterToSupportAttachmentsView(ILetterToSupportAttachmentsViewModel viewModel)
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
