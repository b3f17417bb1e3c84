/*
 * Data sources of a PFR document. Each member maps to a string through StringValue, except Web,
 * which carries none.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  public enum PfrDocumentDataSource
  {
    [StringValue("ОРГАН_ЗАГС", 0)]
    ZAGS,
    [StringValue("ТРАНСФЕР-АГЕНТ", 0)]
    TRANSFER_AGENT,
    [StringValue("СТРАХОВАТЕЛЬ", 0)]
    INSURED,
    [StringValue("НПФ", 0)]
    NPF,
    [StringValue("ОПФР-ЛИЧНО", 0)]
    OPFR_PERSONALLY,
    [StringValue("ОПФР-ПРОЧЕЕ", 0)]
    OPFR_OTHER,
    [StringValue("ПОРТАЛ ГОСУСЛУГ", 0)]
    PORTAL,
    [StringValue("АГЕНТ ПОРТАЛА ПФР", 0)]
    PORTAL_AGENT,
    Web
  }
}
