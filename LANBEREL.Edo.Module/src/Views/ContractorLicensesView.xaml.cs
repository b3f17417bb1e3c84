/*
 * Code-behind of the contractor licenses list: it passes its view model to BaseView, then loads
 * the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class ContractorLicensesView : BaseView<IContractorLicensesViewModel>
    {
        public ContractorLicensesView(IContractorLicensesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
