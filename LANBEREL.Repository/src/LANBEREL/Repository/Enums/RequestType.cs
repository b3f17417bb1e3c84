namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип запроса
  /// </summary>
  public enum RequestType
  {
    /// <summary>
    /// ТРБ
    /// </summary>
    TaxRequest,
    /// <summary>
    /// Получение (поиск) данных о гражданине (СНИЛС)
    /// </summary>
    PfrFIOandSnils,
    /// <summary>
    /// Запрос в ПФР о состоянии лицевого счета (ЛС)
    /// </summary>
    PfrClarification,
    /// <summary>
    /// Заявление о назначении страховой пенсии и (или) накопительной пенсии
    /// </summary>
    PfrPreRetirement,
    VR,
    // No request type chosen.
    None
  }
}
