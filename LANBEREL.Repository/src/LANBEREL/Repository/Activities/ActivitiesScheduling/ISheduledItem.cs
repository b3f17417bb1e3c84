using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
  /// <summary>
  /// Активность, добавленная в обработчик, вместе с выходом информации прогресса
  /// </summary>
  public interface ISheduledItem<T> where T : IActivity
  {
    /// <summary>
    /// Добавленная активность
    /// </summary>
    T Activity { get; }
    /// <summary>
    /// Выход информации прогресса выполнения активности
    /// </summary>
    IShedulProgressReport Progress { get; }
  }
}
