using  LANBEREL.Infrastructure.DAL;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Services.Module.Events
{
	/// <summary>
	/// Событие изменения параметров фильтрации получения сервисов
	/// </summary>
	public class ReceivedInnFilterChanged : CompositePresentationEvent<ReceivedInnQueryParam>
	{ }
}
