/*
 * Receives its view model through the constructor and passes it to BaseView. InitializeComponent
 * then builds the controls defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IReadyToSendDocumentsFilterViewModel.
    /// </summary>
    public partial class ReadyToSendDocumentsFilterView : BaseView<IReadyToSendDocumentsFilterViewModel>
    {
        public ReadyToSendDocumentsFilterView(IReadyToSendDocumentsFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
