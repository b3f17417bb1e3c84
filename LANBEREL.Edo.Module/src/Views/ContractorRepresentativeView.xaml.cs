/*
 * Code-behind of the contractor representative view: it hands its view model to BaseView and loads
 * the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class ContractorRepresentativeView : BaseView<IContractorRepresentativeViewModel>
    {
        public ContractorRepresentativeView(IContractorRepresentativeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
