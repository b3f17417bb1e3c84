/*
 * Code-behind for company editing: it hands its view model to the base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanyEditView : BaseView<IEdoCompanyEditViewModel>
    {
        public EdoCompanyEditView(IEdoCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
