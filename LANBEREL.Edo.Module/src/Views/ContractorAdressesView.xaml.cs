/*
 * Code-behind of the contractor addresses view: it hands its view model to BaseView and loads the
 * XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class ContractorAdressesView : BaseView<IContractorAdressesViewModel>
    {
        public ContractorAdressesView(IContractorAdressesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
