using LANBEREL.Repository.Activities.ActivitiesScheduling;
using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, входящая в состав группы активностей, запускаемые из активности по групповому импорту документов
  /// </summary>
  public interface IDocumentsGroupImportActivity : IActivity
  {
    /// <summary>
    /// Устанавливает метод, запускающий просмотр всех добавленных документов
    /// </summary>
    /// <param name="showAction">Действие</param>
    void SetGroupImportViewAction(Action<object> showAction);
  }
}
