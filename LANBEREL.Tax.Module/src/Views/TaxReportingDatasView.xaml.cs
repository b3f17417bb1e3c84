/*
 * WPF code-behind whose constructor hands the view model to the base class, then loads the XAML
 * markup.
 */
using LANBEREL.Tax.Module.Views;

namespace LANBEREL.Tax.Module.Views
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for TaxReportingDatasView.xaml
    /// </summary>
    public partial class TaxReportingDatasView
	{
		public TaxReportingDatasView(ITaxReportingDatasViewModel viewModel)
            : base(viewModel)
		{
			// Builds the controls declared in the XAML, after the base constructor has received
			// the view model.
			this.InitializeComponent();
		}
	}
}
