/*
 * View for sending a clarification to the PFR, bound to the view model given to the base view
 * constructor.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Отправка уточнения в ПФР.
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
