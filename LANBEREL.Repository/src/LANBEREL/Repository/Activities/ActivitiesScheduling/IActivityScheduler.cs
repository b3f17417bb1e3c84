using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Common;
using System;
using System.Collections.Generic;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
  /// <summary>
  /// Обработчик активностей. Запускает их по одной
  /// </summary>
  public interface IActivityScheduler<TActivity> where TActivity : IActivity
  {
    /// <summary>
    /// Запущены ли активности
    /// </summary>
    bool IsActive { get; }

    /// <summary>
    /// Добавить активность.
    /// </summary>
    /// <param name="activity">Добавляемая активность</param>
    /// <param name="progress">Выход информации прогресса выполнения активности</param>
    void Shedule(TActivity activity, IShedulProgressReport progress);
    /// <summary>
    /// Добавить активности.
    /// </summary>
    /// <param name="activities">Добавляемые активности</param>
    /// <param name="progress">Выход информации прогресса выполнения активностей</param>
    void Shedule(IEnumerable<TActivity> activities, IShedulProgressReport progress);
    /// <summary>
    /// Очистить добавленные активности (не останавливая)
    /// </summary>
    void Clear();
    /// <summary>
    /// Старт больше не нужен, т.к. после первого добавления все запускается автоматически
    /// </summary>
    void Start();
    /// <summary>
    /// Остановить обработчик активностей
    /// </summary>
    void Stop();

    /// <summary>
    /// Событие, возникающее при запуске одной активности
    /// </summary>
    event EventHandler<EventArgs<TActivity>> ActivityStarted;

    /// <summary>
    /// Событие, возникающее при завершении обработки одной активности
    /// </summary>
    event EventHandler<ActivityCompletedEventArgs<TActivity>> ActivityCompleted;
    /// <summary>
    /// Событие, возникающее при завершении обработки всех активностей, либо при остановке
    /// </summary>
    event EventHandler WorkDone;

    /// <summary>
    /// Событие пересчета процента выполнения
    /// </summary>
    event EventHandler<PercentRecalcEventArgs> PercentRecalc;
  }
}
