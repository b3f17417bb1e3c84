using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Описание поведения представления заказа выписки
	/// </summary>
	internal partial class GetStatementWithSignView: BaseView<IGetStatementWithSignViewModel>
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="viewModel">Модель представления</param>
		public GetStatementWithSignView(IGetStatementWithSignViewModel viewModel)
			: base(viewModel)
		{
			// The base constructor receives the view model before the XAML is loaded.
			InitializeComponent();
		}
	}
}
