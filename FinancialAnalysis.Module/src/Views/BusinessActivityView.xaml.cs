using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Interaction logic for BusinessActivityView.xaml
	/// </summary>
	public partial class BusinessActivityView : BaseView<BusinessActivityViewModel>
	{
		/// <summary>
		/// Interaction logic for BusinessActivityView.xaml
		/// </summary>
		public BusinessActivityView(BusinessActivityViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
