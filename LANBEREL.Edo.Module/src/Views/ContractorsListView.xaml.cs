/*
 * Hands the injected view model to the base view, then builds the controls defined in this view's
 * XAML.
 */
namespace LANBEREL.Edo.Module.Views
{
	using Microsoft.Practices.Prism.Regions;
	using LANBEREL.Utility.MVVM;

	public partial class ContractorsListView : BaseView<IContractorsListViewModel>
	{
		public ContractorsListView(IContractorsListViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
