/*
 * Code-behind for the clarification-sending view: it hands its view model to the base view and
 * loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для SendClarificationView.xaml
    /// </summary>
    internal partial class SendClarificationView : BaseView<ISendClarificationViewModel>
    {
        public SendClarificationView(ISendClarificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
