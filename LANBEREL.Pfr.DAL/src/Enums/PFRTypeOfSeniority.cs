/*
 * Seniority kinds, each with a one-letter string value and a description.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  public enum PFRTypeOfSeniority
  {
    [StringValue("Л", 0)]
    [EnumDescription("Льготный")]
    Concessional = 0,
    [EnumDescription("Общий")]
    [StringValue("О", 0)]
    Common = 1
  }
}
