/*
 * Code-behind that passes the injected filter view model to BaseView and then loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
	/// <summary>
	/// Логика взаимодействия для DocumentsListFilterView.xaml
	/// </summary>
	public partial class DocumentsListFilterView : BaseView<IPfrDocumentsListFilterViewModel>
	{
		public DocumentsListFilterView(IPfrDocumentsListFilterViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
