/*
 * Binds the company sync view model to its markup by handing it to the base view before the markup
 * is initialized.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsCompanySyncViewModel.
    /// </summary>
    public partial class FsgsCompanySyncView : BaseView<IFsgsCompanySyncViewModel>
    {
        public FsgsCompanySyncView(IFsgsCompanySyncViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
