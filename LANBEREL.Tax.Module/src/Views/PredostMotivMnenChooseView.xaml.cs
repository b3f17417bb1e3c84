/*
 * Code-behind binding the motivated-opinion chooser view to its injected view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class PredostMotivMnenChooseView : BaseView<IPredostMotivMnenChooseViewModel>
    {
        public PredostMotivMnenChooseView(IPredostMotivMnenChooseViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
