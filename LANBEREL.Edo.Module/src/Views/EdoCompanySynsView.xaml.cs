/*
 * Code-behind that passes the EdoCompanySyns view model to the base view and then loads the
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanySynsView : BaseView<IEdoCompanySynsViewModel>
    {
        public EdoCompanySynsView(IEdoCompanySynsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
