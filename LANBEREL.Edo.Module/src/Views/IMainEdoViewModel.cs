using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Модель главного представления ЭДО.
	/// </summary>
	public interface IMainEdoViewModel : IWithCommandsViewModel
	{
	}
}
