/*
 * View for the document list filter; the injected view model goes to BaseView before
 * InitializeComponent loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление фильтра документов
    /// </summary>
    internal partial class FsrarFilterDocumentsListView : BaseView<IFsrarFilterDocumentsListViewModel>
    {
        public FsrarFilterDocumentsListView(IFsrarFilterDocumentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
