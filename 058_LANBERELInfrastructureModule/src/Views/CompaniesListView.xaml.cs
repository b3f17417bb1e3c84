using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompaniesListView.xaml
    /// </summary>
    public partial class CompaniesListView : BaseView<ICompaniesListViewModel>
    {
        public CompaniesListView(ICompaniesListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
