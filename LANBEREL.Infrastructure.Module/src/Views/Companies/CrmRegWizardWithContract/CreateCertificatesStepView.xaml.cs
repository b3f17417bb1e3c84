/*
 * Code-behind that takes the concrete step view model, passes it to the base view and loads the
 * XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for CreateCertificatesStepView.xaml
    /// </summary>
    public partial class CreateCertificatesStepView : BaseView<CreateCertificatesStepViewModel>
    {
        public CreateCertificatesStepView(CreateCertificatesStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
