/*
 * Code-behind for the wizard view: it passes the injected view model to BaseView, then loads the
 * XAML-defined content through InitializeComponent.
 */
namespace FinancialAnalysis.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for PribevioPfrRiskAnalysisWizardView.xaml
    /// </summary>
    public partial class PribevioPfrRiskAnalysisWizardView : BaseView<PribevioPfrRiskAnalysisWizardViewModel>
    {
        public PribevioPfrRiskAnalysisWizardView(PribevioPfrRiskAnalysisWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
