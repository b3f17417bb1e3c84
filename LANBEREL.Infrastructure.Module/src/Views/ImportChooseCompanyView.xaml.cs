/*
 * Code-behind that passes the injected company-choice view model to the base view, then loads the
 * XAML content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Interaction logic for ImportChooseCompanyView.xaml
	/// </summary>
	public partial class ImportChooseCompanyView : BaseView<IImportChooseCompanyViewModel>
	{
		public ImportChooseCompanyView(IImportChooseCompanyViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
