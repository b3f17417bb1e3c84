/*
 * Code-behind for choosing an Upd; the base view receives the view model, then the markup loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class UpdChooseView : BaseView<IUpdChooseViewModel>
    {
        public UpdChooseView(IUpdChooseViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
