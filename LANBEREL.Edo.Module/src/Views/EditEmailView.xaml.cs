/*
 * Internal code-behind for e-mail editing; it binds the given view model through the base view,
 * then loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class EditEmailView : BaseView<IEditEmailViewModel>
    {
        public EditEmailView(IEditEmailViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
