/*
 * Code-behind that receives its view model through the constructor, passes it to the base view,
 * and then loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for DynamicFactorsView.xaml
    /// </summary>
    public partial class DynamicFactorsView : BaseView<DynamicFactorsViewModel>
    {
        public DynamicFactorsView(DynamicFactorsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
//EndOfFile
