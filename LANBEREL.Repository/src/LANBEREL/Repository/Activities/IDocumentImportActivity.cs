using LANBEREL.Repository.Activities.ActivitiesScheduling;
using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, позволяющая импортировать документ.
  /// Все остальное - это предыдущие и последующие шаги для выпонения проверки и отправки
  /// </summary>
  public interface IDocumentImportActivity : IActivity
  {
    /// <summary>
    /// Активность для удаления документа
    /// </summary>
    IActivity RemoveActivity { get; }
    /// <summary>
    /// Активность для проверки документа
    /// </summary>
    IDocumentCheckActivity CheckActivity { get; }
    /// <summary>
    /// Активность для просмотра документа
    /// </summary>
    IDocumentViewActivity ViewActivity { get; }
    /// <summary>
    /// Активность для отправки документа
    /// </summary>
    IDocumentSendActivity SendActivity { get; }
    /// <summary>
    /// Дополнительно к активностям
    /// Возвращает сформированный идентификатор документа
    /// </summary>
    Guid GetFormedDocumentIdentifier();
    /// <summary>
    /// После проведения некоторых действий может изменится количество необходимых активностей или их состав,
    /// для обработки этого случая предназначен этот метод
    /// </summary>
    void RefreshActivities();
  }
}
