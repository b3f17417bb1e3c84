using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IReadyToSendDocumentsFilterViewModel.
    /// </summary>
    public class ReadyToSendDocumentsFilterView : BaseView<IReadyToSendDocumentsFilterViewModel>
    {
        public ReadyToSendDocumentsFilterView(IReadyToSendDocumentsFilterViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
