/*
 * Code-behind for the contract step: hands its injected view model to BaseView and loads the XAML
 * markup.
 */
using LANBEREL.Utility.MVVM; 

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public partial class ContractStepView : BaseView<ContractStepViewModel>
    {
        public ContractStepView(ContractStepViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

    }
}
