/*
 * Code-behind binding the motivated-opinions view to its injected view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class PredostMotivMnenView : BaseView<IPredostMotivMnenViewModel>
    {
        public PredostMotivMnenView(IPredostMotivMnenViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
