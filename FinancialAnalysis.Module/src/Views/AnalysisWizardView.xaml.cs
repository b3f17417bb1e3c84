/*
 * WPF code-behind that receives an IAnalysisWizardViewModel, passes it to the BaseView
 * constructor, then loads the markup through InitializeComponent.
 */
namespace FinancialAnalysis.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Логика взаимодействия для AnalysisWizardView.xaml
    /// </summary>
    public partial class AnalysisWizardView : BaseView<IAnalysisWizardViewModel>
    {
        public AnalysisWizardView(IAnalysisWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
