using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Уведомление о подключениях без сведений об ответственном лице.
	/// </summary>
	public interface IEdoResponsibleNotifyViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
	{
	}
}
