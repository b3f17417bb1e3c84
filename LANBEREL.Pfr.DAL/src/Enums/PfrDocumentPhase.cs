/*
 * Processing phase of a document; Undefined has no string value.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  public enum PfrDocumentPhase
  {
    [StringValue("До обработки", 0)]
    BeforeProcessing,
    [StringValue("После обработки", 0)]
    AfterProcessing,
    Undefined
  }
}
