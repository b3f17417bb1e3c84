/*
 * Internal code-behind for site editing; the base view receives the view model before the markup
 * loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal partial class EditSiteView : BaseView<IEditSiteViewModel>
    {
        public EditSiteView(IEditSiteViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
