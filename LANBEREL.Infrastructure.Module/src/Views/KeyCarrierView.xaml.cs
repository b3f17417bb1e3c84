/*
 * Code-behind for a view that passes its injected IKeyCarrierViewModel to BaseView, then loads the
 * view's XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	public partial class KeyCarrierView : BaseView<IKeyCarrierViewModel>
	{
        public KeyCarrierView(IKeyCarrierViewModel viewModel) : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
