using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Сведения об условиях труда на рабочем месте
  /// </summary>
  public enum WorkingConditions
  {
    [EnumDescription("Не задано")]
    Unknown
  }
}
