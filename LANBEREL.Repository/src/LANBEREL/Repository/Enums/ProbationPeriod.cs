/*
 * Probation lengths with EnumDescription captions; Unknown is zero and the default, and the rest
 * count on as one to three months.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Испытательный срок (для ТД)
  /// </summary>
  public enum ProbationPeriod
  {
    [EnumDescription("Не задано")]
    Unknown,
    [EnumDescription("1 месяц")]
    OneMonth,
    [EnumDescription("2 месяца")]
    TwoMonth,
    [EnumDescription("3 месяца")]
    ThreeMonth,
  }
}
