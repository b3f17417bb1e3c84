/*
 * View for the draft documents list filter; it hands its view model to the base view before the
 * markup is initialized.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsDirtyDocumentsListFilterViewModel.
    /// </summary>
    public partial class FsgsDirtyDocumentsListFilterView : BaseView<IFsgsDirtyDocumentsListFilterViewModel>
    {
        public FsgsDirtyDocumentsListFilterView(IFsgsDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
