/*
 * Binds an injected IFsgsRepresentedCompanyViewModel to this view through the BaseView
 * constructor, then loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsRepresentedCompanyViewModel.
    /// </summary>
    public partial class FsgsRepresentedCompanyView : BaseView<IFsgsRepresentedCompanyViewModel>
    {
        public FsgsRepresentedCompanyView(IFsgsRepresentedCompanyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
