using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип организации, приватные отчёты которой нужно показывать в проверке деклараций
  /// </summary>
  public enum ReportingType
  {
    /// <summary>
    /// The StringValue holds the agency name shown to the user.
    /// </summary>
    [StringValue("ФНС")] Zendatra,
    [StringValue("ФСС")] Pribevio,
    [StringValue("ПФР")] Pfr,
    [StringValue("ФСГС")] Fsgs
  }
}
