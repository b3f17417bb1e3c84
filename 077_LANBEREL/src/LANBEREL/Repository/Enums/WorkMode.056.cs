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
    ClosedPeriod
  }
}
