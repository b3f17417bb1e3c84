/*
 * View over TaxAnalysisPartsViewModel; the view model reaches BaseView before InitializeComponent
 * creates the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TaxAnalysisPartsView : BaseView<TaxAnalysisPartsViewModel>
    {
        public TaxAnalysisPartsView(TaxAnalysisPartsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
