/*
 * Code-behind of the draft list filter view: receives its filter view model through the
 * constructor, passes it to the base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDocumentsListFilterViewModel.
    /// </summary>
    public partial class DirtyDocumentsListFilterView : BaseView<IPribevioDirtyDocumentsListFilterViewModel>
    {
        public DirtyDocumentsListFilterView(IPribevioDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
