/*
 * Exposes two notification works, one for calendar events and one for application updates.
 */
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.LogicLayer.Work
{
	public interface IInfrastructureNotifyWorksSet
	{
		INotificationWork GetCalendarEventsWork { get; }
		INotificationWork GetAppUpdateWork { get; }
	}
}
