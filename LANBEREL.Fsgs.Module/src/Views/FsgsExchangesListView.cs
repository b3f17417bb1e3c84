using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsExchangesListViewModel.
    /// </summary>
    public partial class FsgsExchangesListView : BaseView<IFsgsExchangesListViewModel>
    {
        public FsgsExchangesListView(IFsgsExchangesListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // Rows fit the starting window height, minus 192 reserved, at 32 per row, as the other
            // exchanges lists set it.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192d) / 32d));
            InitializeComponent();
        }
    }
}
