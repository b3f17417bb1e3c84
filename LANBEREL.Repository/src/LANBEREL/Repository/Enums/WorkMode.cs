namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Режим работы с карточкой организации: создание, редактирование, просмотр, удаление или
  /// работа в закрытом периоде.
  /// </summary>
  public enum WorkMode
  {
    Create,
    Edit,
    View,
    Delete,
    ClosedPeriod,
    /// <summary>
    /// Режим записи новой карточки, то же, что <see cref="Create"/>: настроек в хранилище ещё нет;
    /// стоит последним, чтобы не сдвигать нумерацию.
    /// </summary>
    WriteMode = Create
  }
}
