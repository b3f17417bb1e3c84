using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsDirtyDocumentsListFilterViewModel.
    /// </summary>
    public class FsgsDirtyDocumentsListFilterView : BaseView<IFsgsDirtyDocumentsListFilterViewModel>
    {
        public FsgsDirtyDocumentsListFilterView(IFsgsDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
