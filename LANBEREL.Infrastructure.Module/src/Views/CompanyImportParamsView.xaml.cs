/*
 * WPF view for the company import parameters. Besides building its XAML content, it reports its
 * view model as the source of can-close changes.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CompanyImportParamsView.xaml
    /// </summary>
    public partial class CompanyImportParamsView : BaseView<ICompanyImportParamsViewModel>, INotifyCanCloseView
    {
        public CompanyImportParamsView(ICompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the view model itself, typed as INotifyCanCloseChanged.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
