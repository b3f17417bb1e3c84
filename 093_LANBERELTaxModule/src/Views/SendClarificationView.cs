using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ISendClarificationViewModel.
    /// </summary>
    public class SendClarificationView : BaseView<ISendClarificationViewModel>
    {
        public SendClarificationView(ISendClarificationViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
