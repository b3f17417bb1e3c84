/*
 * Code-behind for the send-requests step: the constructor gives the SendRequestsStepViewModel to
 * BaseView and then loads the XAML, and nothing else happens here.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for SendRequestsStepView.xaml
    /// </summary>
    public partial class SendRequestsStepView : BaseView<SendRequestsStepViewModel>
    {
        public SendRequestsStepView(SendRequestsStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
