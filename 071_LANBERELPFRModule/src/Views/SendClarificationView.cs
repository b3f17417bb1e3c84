using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Отправка уточнения в ПФР.
    /// </summary>
    public class SendClarificationView : BaseView<ISendClarificationViewModel>
    {
        public SendClarificationView(ISendClarificationViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
