/*
 * Internal code-behind for phone numbers; it passes the view model to the base view and loads the
 * XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class PhoneNumbersView : BaseView<IPhoneNumbersViewModel>
    {
        public PhoneNumbersView(IPhoneNumbersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
