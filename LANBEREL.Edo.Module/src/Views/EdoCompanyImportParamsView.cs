using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// View of the EDO routes offered when a company is imported.
    /// </summary>
    public partial class EdoCompanyImportParamsView : BaseView<IEdoCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public EdoCompanyImportParamsView(IEdoCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
