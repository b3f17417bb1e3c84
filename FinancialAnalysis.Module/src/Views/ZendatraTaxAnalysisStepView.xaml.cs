/*
 * Hosts the tax analysis step view: it takes its ZendatraTaxAnalysisStepViewModel through the
 * constructor and passes it to BaseView before loading the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Interaction logic for ZendatraTaxAnalysisStepView.xaml
	/// </summary>
	public partial class ZendatraTaxAnalysisStepView : BaseView<ZendatraTaxAnalysisStepViewModel>
	{
		public ZendatraTaxAnalysisStepView(ZendatraTaxAnalysisStepViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
