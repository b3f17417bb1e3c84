/*
 * Code-behind for the clarification-sending view: it passes the injected view model to BaseView
 * and loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for SendClarificationView.xaml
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
