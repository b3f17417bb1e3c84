/*
 * Gives each content type a string value through StringValueAttribute and takes its friendly name
 * from the Text resources. Unknown through OxmlSpreadsheet take the implicit values 0 to 14.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Repository.Enums {
  [FriendlyNameAttribute(typeof(LANBEREL.Edo.Repository.Resources.Text))]
  public enum ContentType {
    [StringValueAttribute("unknown")]
    Unknown,
    [StringValueAttribute("plain866")]
    Plain866,
    [StringValueAttribute("plain1251")]
    Plain1251,
    [StringValueAttribute("xml")]
    Xml,
    [StringValueAttribute("html")]
    Html,
    [StringValueAttribute("pdf")]
    Pdf,
    [StringValueAttribute("rtf")]
    Rtf,
    [StringValueAttribute("tiff")]
    Tiff,
    [StringValueAttribute("jpeg")]
    Jpeg,
    [StringValueAttribute("ms-word")]
    MsWord,
    [StringValueAttribute("ms-excel")]
    MsExcel,
    [StringValueAttribute("odf-text")]
    OdfText,
    [StringValueAttribute("odf-spreadsheet")]
    OdfSpreadsheet,
    [StringValueAttribute("oxml-word")]
    OxmlWord,
    [StringValueAttribute("oxml-spreadsheet")]
    OxmlSpreadsheet,

    /// <summary>
    /// The explicit 15 follows OxmlSpreadsheet (14) with no gap. These last five members carry no
    /// string value.
    /// </summary>
    Additional = 15,

    Bailment = 16,

    Document = 17,

    Main = 18,

    WithoutBodyAndWithSign = 19
  }
}
