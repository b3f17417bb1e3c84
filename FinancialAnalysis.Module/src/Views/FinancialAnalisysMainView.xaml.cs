using System.Windows.Controls;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Main page of the analysis section: the companies region beside the content panel region.
    /// </summary>
    public partial class FinancialAnalisysMainView : UserControl
    {
        public FinancialAnalisysMainView()
        {
            InitializeComponent();
        }
    }
}
