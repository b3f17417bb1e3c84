/*
 * Code-behind for the financial stability view: it passes the injected view model to the base view
 * and loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for FinancialStabilityView.xaml
    /// </summary>
    public partial class FinancialStabilityView : BaseView<IFinancialStabilityViewModel>
    {
        public FinancialStabilityView(IFinancialStabilityViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
