/*
 * WPF view for an IChooseRouteViewModel; the constructor passes the view model to BaseView and
 * then builds the markup-defined controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IChooseRouteViewModel.
    /// </summary>
    public partial class ChooseRouteView : BaseView<IChooseRouteViewModel>
    {
        public ChooseRouteView(IChooseRouteViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
