/*
 * WPF view for IFsgsCompanyEditViewModel; the constructor hands the view model to BaseView and
 * then loads the view's markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsCompanyEditViewModel.
    /// </summary>
    public partial class FsgsCompanyEditView : BaseView<IFsgsCompanyEditViewModel>
    {
        public FsgsCompanyEditView(IFsgsCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
