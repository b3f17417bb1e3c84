using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность обновления
  /// </summary>
  public interface IUpdateActivity : IActivity
  {
    /// <summary>
    /// Слой обновления (типовые шаблоны или программа или формы)
    /// </summary>
    UpdateActivityGroupName Group { get; }
    /// <summary>
    /// По какому имени определяли установку данного обновления (по файлу - 1 случай, по ссылке - 2 случай)
    /// </summary>
    UpdateRequestNames ByRequestName { get; }
    /// <summary>
    /// Необходимо проверить или уже обновить
    /// </summary>
    UpdateMode UpdateMode { get; }
    /// <summary>
    /// Количество обновляемых позиций
    /// </summary>
    int UpdatesCount { get; }
  }
}
