/*
 * Registration address kinds with string values; Registration has no string value attached.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  public enum PfrRegistrationAddressType
  {
    [StringValue("РОССИЙСКИЙ", 0)]
    Russian,
    [StringValue("НЕСТРУКТУРИРОВАННЫЙ", 0)]
    Unstructured,
    [StringValue("ИНОСТРАННЫЙ", 0)]
    Foreign,
    Registration
  }
}
