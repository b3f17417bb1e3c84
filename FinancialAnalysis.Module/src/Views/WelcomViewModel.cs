using LANBEREL.Resources.Analysis;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Start screen of the analysis section, showing the financial stability description.
    /// </summary>
    public class WelcomViewModel : BaseViewModel, IWelcomViewModel
    {
        public string FinanctialStabilityText
        {
            get { return Text.FinanctialStabilityText; }
        }
    }
}
