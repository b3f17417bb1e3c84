using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsExchangesListViewModel.
    /// </summary>
    public partial class FsgsExchangesListView : BaseView<IFsgsExchangesListViewModel>
    {
        public FsgsExchangesListView(IFsgsExchangesListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
