namespace LANBEREL.Tax.Repository.Enums
{
    using System.Xml.Serialization;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Тип содержимого документа пакета. XmlEnum задаёт значение атрибута типСодержимого в описании
    /// пакета; отображаемые имена берутся из ресурсов "ContentType_Член".
    /// </summary>
    [FriendlyName(typeof(Resources))]
    public enum ContentType
    {
        [XmlEnum("unknown")]
        Unknown,
        [XmlEnum("plain866")]
        Plain866,
        [XmlEnum("plain1251")]
        Plain1251,
        [XmlEnum("xml")]
        Xml,
        [XmlEnum("html")]
        Html,
        [XmlEnum("pdf")]
        Pdf,
        [XmlEnum("rtf")]
        Rtf,
        [XmlEnum("tiff")]
        Tiff,
        [XmlEnum("jpeg")]
        Jpeg,
        [XmlEnum("ms-word")]
        MsWord,
        [XmlEnum("ms-excel")]
        MsExcel,
        [XmlEnum("odf-text")]
        OdfText,
        [XmlEnum("odf-spreadsheet")]
        OdfSpreadsheet,
        [XmlEnum("oxml-word")]
        OxmlWord,
        [XmlEnum("oxml-spreadsheet")]
        OxmlSpreadsheet,
        [XmlEnum("sgn")]
        Sgn,
        [XmlEnum("png")]
        Png
    }
}
