/*
 * View for one document's details; the injected view model goes to BaseView before
 * InitializeComponent loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление сведений о документе
    /// </summary>
    internal partial class FsrarDocumentDetailsView : BaseView<IFsrarDocumentDetailsViewModel>
    {
        public FsrarDocumentDetailsView(IFsrarDocumentDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
