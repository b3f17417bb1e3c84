using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Формат печатной формы документа платежного поручения
  /// </summary>
  public enum OrderedStatementFormat
  {
    /// <summary>
    /// Сохранить печатную форму документа в формате HTML
    /// </summary>
    [StringValue("htm")]
    Html,
    /// <summary>
    /// Сохранить печатную форму документа в формате .pdf
    /// </summary>
    [StringValue("pdf")]
    Pdf
  }
}
