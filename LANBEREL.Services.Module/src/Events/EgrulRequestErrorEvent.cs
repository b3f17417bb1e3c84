using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Services.Module.Events
{
	/// <summary>
	/// Событие ошибки запроса
	/// </summary>
	internal class EgrulRequestErrorEvent: CompositePresentationEvent<EgrulRequestArg>
	{ }
}
