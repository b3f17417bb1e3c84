using System;
using System.Collections.Generic;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
	/// <summary>
	/// Обработчик фоновых активностей, которые нужно выполнять с регулярной накладкой по времени
	/// </summary>
	public interface IBackgroundScheduler
	{
		/// <summary>
		/// Метод описывает активность, которую нужно выполнить с периодом накладки по времени
		/// </summary>
		/// <param name="jobName">Уникальное имя джоба</param>
		/// <param name="groupName">Имя группы джоба</param>
		/// <param name="activityToRun">Активность, которую нужно выполнить с регулярной накладкой по времени</param>
		/// <param name="startBeforeSeconds">Начать через заданное число секунд</param>
		/// <param name="periodInSeconds">Период выполнения в секундах</param>
		/// <returns></returns>
		IBackgroundScheduler SchedulePeriodicalActivity(string jobName, string groupName, IActivity activityToRun, int startBeforeSeconds, int periodInSeconds);
		/// <summary>
		/// Метод описывает активность, которую нужно выполнить с периодом накладки по времени
		/// </summary>
		/// <param name="jobName">Уникальное имя джоба</param>
		/// <param name="groupName">Имя группы джоба</param>
		/// <param name="activityToRun">Активность, которую нужно выполнить с регулярной накладкой по времени</param>
		/// <param name="startDays">Дни недели, в которые выполнять сработку</param>
		/// <param name="startHour">Час выполнения</param>
		/// <param name="startMinute">Минута выполнения</param>
		/// <returns></returns>
		IBackgroundScheduler SchedulePeriodicalActivity(string jobName, string groupName, IActivity activityToRun, IEnumerable<DayOfWeek> startDays, int startHour, int startMinute);
		/// <summary>
		/// Выполняет задачу после заданного времени
		/// </summary>
		/// <param name="jobName">Уникальное имя джоба</param>
		/// <param name="groupName">Имя группы джоба</param>
		/// <param name="activityToRun">Активность, которую нужно выполнить спустя заданное время</param>
		/// <param name="startBeforeSeconds">Начать через заданное число секунд</param>
		/// <returns></returns>
		IBackgroundScheduler ScheduleActivity(string jobName, string groupName, IActivity activityToRun, int startBeforeSeconds);
		/// <summary>
		/// Остановить джоб
		/// </summary>
		/// <param name="jobName">Уникальное имя джоба</param>
		/// <param name="groupName">Имя группы джоба</param>
		/// <returns></returns>
		IBackgroundScheduler ShutdownJob(string jobName, string groupName);
		/// <summary>
		/// Запускает обработчик фоновых задач
		/// </summary>
		void Run();
		/// <summary>
		/// Останавливает обработчик фоновых задач
		/// </summary>
		void Stop();
		/// <summary>
		/// Очищает обработчик (с остановкой)
		/// </summary>
		void Reset();
	}
}
