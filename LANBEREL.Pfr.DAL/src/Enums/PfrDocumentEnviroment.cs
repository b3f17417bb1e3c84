/*
 * Document context values; Prod and Test carry no string value, unlike the rest.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  public enum PfrDocumentEnviroment
  {
    [StringValue("В составе файла", 0)]
    AsPartOfFile,
    [StringValue("Единичный запрос", 0)]
    SingleRequest,
    [StringValue("В составе выписки", 0)]
    AsPartOfDischarge,
    Prod,
    Test
  }
}
