/*
 * Code-behind that passes its injected FinancialResultsViewModel to the base view and loads the
 * XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for FinancialResultsView.xaml
    /// </summary>
    public partial class FinancialResultsView
    {
        public FinancialResultsView(FinancialResultsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
