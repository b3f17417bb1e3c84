/*
 * Code-behind that passes its injected RentabilityAnalysisViewModel to the base view and loads the
 * XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for RentabilityAnalysisView.xaml
    /// </summary>
    public partial class RentabilityAnalysisView
    {
        public RentabilityAnalysisView(RentabilityAnalysisViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
