namespace LANBEREL.Repository.Activities.Enums
{
  /// <summary>
  /// Результат выполнения активности
  /// </summary>
  public enum ActivityCompleteResult
  {
    /// <summary>
    /// Активность успешно выполнена
    /// </summary>
    Success = 0,
    /// <summary>
    /// Активность была остановлена
    /// </summary>
    Halted = 1,
    /// <summary>
    /// В процессе выполнения активности возникла ошибка
    /// </summary>
    Error = 2
  }
}
