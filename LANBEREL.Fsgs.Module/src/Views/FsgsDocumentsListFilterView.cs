/*
 * View for the documents list filter; it hands its view model to the base view before the markup
 * is initialized.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public partial class FsgsDocumentsListFilterView : BaseView<IFsgsDocumentsListFilterViewModel>
    {
        public FsgsDocumentsListFilterView(IFsgsDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
