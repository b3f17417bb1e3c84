namespace LANBEREL.Admin.Module.Enums
{
  /// <summary>
  ///   Тип выбора ведомств для организации
  /// </summary>
  public enum CompanyDepartmentsSelectionType
  {
    /// <summary>
    ///   Не выбраны ни одни ведомства
    /// </summary>
    None = 1,

    /// <summary>
    ///   Выбраны какие-либо ведомства
    /// </summary>
    Some,

    /// <summary>
    ///   Выбраны все ведомства
    /// </summary>
    All
  }
}
