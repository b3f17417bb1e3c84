/*
 * The view model comes in through the constructor and is handed to BaseView, after which the
 * controls defined in markup are built.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IReadyToSendDocumentsViewModel.
    /// </summary>
    public partial class ReadyToSendDocumentsView : BaseView<IReadyToSendDocumentsViewModel>
    {
        public ReadyToSendDocumentsView(IReadyToSendDocumentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
