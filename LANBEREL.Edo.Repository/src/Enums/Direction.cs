/*
 * Gives both directions a string value through StringValueAttribute.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Repository.Enums {
  public enum Direction {
    [StringValue("отправителю")]
    Sender,
    [StringValue("получателю")]
    Recipient
  }
}
