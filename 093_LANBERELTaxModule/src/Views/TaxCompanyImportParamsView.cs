using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of the import parameters of a tax connection.
    /// </summary>
    public class TaxCompanyImportParamsView : BaseView<ITaxCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public TaxCompanyImportParamsView(ITaxCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
        }

        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
