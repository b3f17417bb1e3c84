/*
 * Pairs the XAML markup with a tax-specific view model received through the constructor, and
 * exposes it to code that only knows the generic connection import parameters view.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of the import parameters of a tax connection.
    /// </summary>
    public partial class TaxCompanyImportParamsView : BaseView<ITaxCompanyImportParamsViewModel>, IConnectionImportParamsView
    {
        public TaxCompanyImportParamsView(ITaxCompanyImportParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same view model instance, typed as the connection-level interface.
        /// </summary>
        IConnectionImportParamsViewModel IConnectionImportParamsView.ViewModel
        {
            get { return ViewModel; }
        }
    }
}
