/*
 * Binds an injected IFsgsExchangeDetailsViewModel to this view through the BaseView constructor,
 * then loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsExchangeDetailsViewModel.
    /// </summary>
    public partial class FsgsExchangeDetailsView : BaseView<IFsgsExchangeDetailsViewModel>
    {
        public FsgsExchangeDetailsView(IFsgsExchangeDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
