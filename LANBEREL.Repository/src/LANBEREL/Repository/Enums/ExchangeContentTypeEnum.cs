namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Возможные типы обмена. Это сервисная информация, к самому коду формы нет прямого отношения
  /// </summary>
  public enum ExchangeContentTypeEnum
  {
    /// <summary>
    /// Не определено.
    /// </summary>
    Uncnown,
    /// <summary>
    /// Формат pdf-a
    /// </summary>
    PdfA,
    /// <summary>
    /// Формат xml
    /// </summary>
    Xml,
    /// <summary>
    /// Все пакеты
    /// </summary>
    AllPackages,
    /// <summary>
    /// Формат xml с электронной подписью
    /// </summary>
    EParakstsXml
  }
}
