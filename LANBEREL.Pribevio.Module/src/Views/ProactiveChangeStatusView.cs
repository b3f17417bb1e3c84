/*
 * Hands the injected view model to the base view, then builds this view's declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IProactiveChangeStatusViewModel.
    /// </summary>
    public partial class ProactiveChangeStatusView : BaseView<IProactiveChangeStatusViewModel>
    {
        public ProactiveChangeStatusView(IProactiveChangeStatusViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
