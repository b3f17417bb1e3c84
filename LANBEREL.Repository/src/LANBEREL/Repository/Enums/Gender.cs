using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Пол (для ГПХ, АД, ЛД при определении вида стоимость)
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Unknown is 0, the default, and means no gender is set. EnumDescription holds the display
    /// text.
    /// </summary>
    [EnumDescription("Не задано")]
    Unknown,
    [EnumDescription("Мужской")]
    Male,
    [EnumDescription("Женский")]
    Female
  }
}
