/*
 * Asks the rest of the application to refresh counters by publishing two Prism events, one for the
 * counters cache and one for recalculating tree counters, between two progress messages. It does
 * not wait for or check any subscriber.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
	using Microsoft.Practices.Prism.Events;
	using LANBEREL.Infrastructure.Interface.Events;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.ProgressReport;

	/// <summary>
    /// Действие обновления счётчиков
    /// </summary>
    internal class UpdateCountersActivity : Activity
    {
		#region Поля

		private readonly IEventAggregator _eventAggregator;
		#endregion

		#region Конструктор

		public UpdateCountersActivity(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		#endregion

		#region Методы

		protected override void InnerRun(IProgressReport progress)
		{
			progress.ReportProgress("Обновление счётчиков...");
			// The first event carries a bare object as payload, while the second carries a new
			// instance of its own event type.
			_eventAggregator.GetEvent<RefreshCountersCacheEvent>().Publish(new object());
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(new TreesCountersRecalsEvent());
			progress.ReportProgress("Обновление завершено.");
		}

		#endregion
    }
}
