using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип выполняемых работником услуг
  /// </summary>
  public enum WorkType
  {
    [EnumDescription("Не задано")]
    Unknown
  }
}
