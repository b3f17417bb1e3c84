/*
 * Code-behind of a XAML view that only hands its view model to BaseView and loads the markup; it
 * offers no can-close source.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for VerificationRequestView.xaml
    /// </summary>
    public partial class VerificationRequestView : BaseView<IVerificationRequestViewModel>
    {
        public VerificationRequestView(IVerificationRequestViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
