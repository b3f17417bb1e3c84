/*
 * Code-behind for the net asset valuation view. The injected ValuationOfNetAssetsViewModel is
 * passed to the base view, then the XAML is loaded.
 */
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Controls;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for ValuationOfNetAssetsView.xaml
    /// </summary>
    public partial class ValuationOfNetAssetsView : BaseView<ValuationOfNetAssetsViewModel>
    {
        public ValuationOfNetAssetsView(ValuationOfNetAssetsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
