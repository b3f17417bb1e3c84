using LANBEREL.Repository.Activities.Entities.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Utility.Common;
using System;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
  /// <summary>
  /// Обработчик активностей обновления
  /// </summary>
  public interface IUpdateActivityScheduler : IActivityScheduler<IUpdateActivity>
  {
    /// <summary>
    /// Групировка однотипных активностей для обработки (обновлений) одновременно
    /// </summary>
    /// <param name="keySelector">Функция, берущая их активностей ключи групировок</param>
    void GroupActivitiesBy(Func<ISheduledItem<IUpdateActivity>, UpdateActivityGroupName> keySelector);

    /// <summary>
    /// Событие вызывается после старта первого элемента из группы
    /// </summary>
    event EventHandler<EventArgs<UpdateActivityGroupName>> ActivityGroupStarted;
    /// <summary>
    /// Событие вызывается после окончания всех активностей из группы
    /// </summary>
    event EventHandler<ActivityGroupEventArgs> ActivityGroupCompleted;

    /// <summary>
    /// Останавливает группу активностей
    /// </summary>
    /// <param name="group">Группа для остановки</param>
    void Stop(UpdateActivityGroupName group);
  }
}
