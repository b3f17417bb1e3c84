using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompaniesListView.xaml
    /// </summary>
    public partial class CompaniesListView : BaseView<ICompaniesListViewModel>
    {
        public CompaniesListView(ICompaniesListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // Page size fills the start height after 190 units of fixed chrome, at 32 per row, as
            // the documents list sets it.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 190) / 32));
            InitializeComponent();
        }
    }
}
