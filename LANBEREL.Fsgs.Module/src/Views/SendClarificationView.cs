/*
 * Code-behind of the send-clarification view: passes its view model to BaseView, then builds the
 * XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для ISendClarificationViewModel.
    /// </summary>
    public partial class SendClarificationView : BaseView<ISendClarificationViewModel>
    {
        public SendClarificationView(ISendClarificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
