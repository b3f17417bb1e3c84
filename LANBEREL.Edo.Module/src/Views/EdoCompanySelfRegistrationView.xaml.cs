/*
 * Code-behind for company self-registration, which hands the injected view model to the base view
 * before loading its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanySelfRegistrationView : BaseView<IEdoCompanySelfRegistrationViewModel>
    {
        public EdoCompanySelfRegistrationView(IEdoCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
