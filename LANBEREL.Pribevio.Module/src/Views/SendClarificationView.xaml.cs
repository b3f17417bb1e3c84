/*
 * Code-behind for a view that hands its injected view model to the base view before loading its
 * XAML markup.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Pribevio.Module.Views;

namespace LANBEREL.Pribevio.Module.Views
{
    public partial class SendClarificationView : BaseView<SendClarificationViewModel>
    {
        public SendClarificationView(SendClarificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
