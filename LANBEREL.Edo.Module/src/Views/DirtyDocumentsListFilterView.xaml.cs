/*
 * Code-behind that passes the injected filter view model to the base view and then loads the XAML
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class DirtyDocumentsListFilterView : BaseView<IEdoDirtyDocumentsListFilterViewModel>
    {
        public DirtyDocumentsListFilterView(IEdoDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
