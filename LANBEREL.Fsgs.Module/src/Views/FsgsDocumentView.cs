/*
 * View for a single statistical report; it hands its view model to the base view before
 * InitializeComponent builds the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsDocumentViewModel.
    /// </summary>
    public partial class FsgsDocumentView : BaseView<IFsgsDocumentViewModel>
    {
        public FsgsDocumentView(IFsgsDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
