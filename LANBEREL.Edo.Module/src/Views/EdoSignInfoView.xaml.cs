/*
 * Internal code-behind for signature info; the base view receives the view model before the XAML
 * loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class EdoSignInfoView : BaseView<IEdoSignInfoViewModel>
    {
        public EdoSignInfoView(IEdoSignInfoViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
