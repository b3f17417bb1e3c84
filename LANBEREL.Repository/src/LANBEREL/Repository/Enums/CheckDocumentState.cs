using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{

  /// <summary>
  /// Состояние проверки документа
  /// </summary>
  public enum CheckDocumentState
  {
    /// <summary>
    /// Не проверено
    /// </summary>
    [StringValue("Не проверено")]
    None = 0,
    /// <summary>
    /// Успешно
    /// </summary>
    [StringValue("Успешно")]
    Validate = 1,
    /// <summary>
    /// Ошибка
    /// </summary>
    [StringValue("Ошибка")]
    Error = 2
  }
}
