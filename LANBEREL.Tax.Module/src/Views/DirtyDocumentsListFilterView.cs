/*
 * Code-behind of a view that takes its ITaxDirtyDocumentsListFilterViewModel in the constructor,
 * passes it to BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxDirtyDocumentsListFilterViewModel.
    /// </summary>
    public partial class DirtyDocumentsListFilterView : BaseView<ITaxDirtyDocumentsListFilterViewModel>
    {
        public DirtyDocumentsListFilterView(ITaxDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
