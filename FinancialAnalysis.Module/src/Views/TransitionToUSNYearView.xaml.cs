/*
 * Code-behind for the transition year view. The injected TransitionToUSNYearViewModel is passed to
 * the base view, then InitializeComponent loads the XAML markup; the class holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility;
using LANBEREL.Utility.Interactions;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Interaction logic for TransitionToUSNYear.xaml
    /// </summary>
    public partial class TransitionToUSNYearView : BaseView<TransitionToUSNYearViewModel>
    {
        /// <param name="viewModel">The view model.</param>
        public TransitionToUSNYearView(TransitionToUSNYearViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
