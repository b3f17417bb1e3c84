/*
 * Shows ISendClarificationViewModel: the base view receives the model from the constructor, then
 * InitializeComponent loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ISendClarificationViewModel.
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
