/*
 * Code-behind for MarketStabilityViewModel: BaseView receives the view model first, then
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class MarketStabilityView : BaseView<MarketStabilityViewModel>
    {
        public MarketStabilityView(MarketStabilityViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
