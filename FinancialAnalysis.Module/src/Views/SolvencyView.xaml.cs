using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Interaction logic for SolvencyView.xaml
	/// </summary>
	public partial class SolvencyView : BaseView<SolvencyViewModel>
	{
		/// <summary>
		/// Interaction logic for SolvencyView.xaml
		/// </summary>
		public SolvencyView(SolvencyViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
