using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Описание поведения представления поиска контрагентов
	/// </summary>
	public partial class SearchIPFilterView: BaseView<ISearchFilterViewModel>
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="viewModel">Модель представления</param>
		public SearchIPFilterView(ISearchFilterViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
			// Every time this view is built, the view model's search type is set to ByFIOIP,
			// replacing any earlier value.
			base.ViewModel.CurrentSearchType = EgrulSearchType.ByFIOIP;
		}
	}
}
