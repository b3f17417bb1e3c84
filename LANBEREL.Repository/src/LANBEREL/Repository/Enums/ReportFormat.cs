using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Формат для отчётов
  /// </summary>
  public enum ReportFormat
  {
    /// <summary>
    /// The StringValue is the format name. Xls is labelled "XLSX".
    /// </summary>
    [StringValue("HTML")]
    Html,
    [StringValue("XLSX")]
    Xls
  }
}
