using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Services.Module.Events
{
	/// <summary>
	/// Событие завершения запроса
	/// </summary>
	public class RequestInnCompleted : CompositePresentationEvent<object>
	{ }
}
