/*
 * Contract kinds with Russian EnumDescription captions; Unknown is implicitly zero and the
 * default, and its caption reads "absent".
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип договора
  /// </summary>
  public enum ContractType
  {
    [EnumDescription("Отсутствует")]
    Unknown,
    [EnumDescription("Трудовой")]
    Labor,
    [EnumDescription("Гражданско-правовой")]
    CivilLaw,
    [EnumDescription("Авторский")]
    Authorial,
    [EnumDescription("Лицензионный")]
    License
  }
}
