using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет допустимые форматы вложений.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum ContentType : byte
    {
        /// <summary>
        /// Не указанный тип вложения.
        /// </summary>
        [EnumDescription("unknown")]
        Unknown,
        /// <summary>
        /// Текстовый файл в кодировке cp866.
        /// </summary>
        [EnumDescription("plain866")]
        Plain866 = 1,
        /// <summary>
        /// Текстовый файл в кодировке cp1251.
        /// </summary>
        [EnumDescription("plain1251")]
        Plain1251 = 2,
        /// <summary>
        /// Гипертестовый по стандарту xhtml.
        /// </summary>
        [EnumDescription("html")]
        Html = 3,
        /// <summary>
        /// Xml по стандарту.
        /// </summary>
        [EnumDescription("xml")]
        Xml = 4,
        /// <summary>
        /// Pdf.
        /// </summary>
        [EnumDescription("pdf")]
        Pdf = 5,
        /// <summary>
        /// Rtf.
        /// </summary>
        [EnumDescription("rtf")]
        Rtf = 6,
        /// <summary>
        /// Tiff.
        /// </summary>
        [EnumDescription("tiff")]
        Tiff = 7,
        /// <summary>
        /// Jpeg.
        /// </summary>
        [EnumDescription("jpeg")]
        Jpeg = 8,
        /// <summary>
        /// Microsoft Word.
        /// </summary>
        [EnumDescription("ms-word")]
        MsWord = 9,
        /// <summary>
        /// Microsoft Excel.
        /// </summary>
        [EnumDescription("ms-excel")]
        MsExcel = 10,
        /// <summary>
        /// OpenOffice Text.
        /// </summary>
        [EnumDescription("odf-text")]
        OdfText = 11,
        /// <summary>
        /// OpenOffice Spreadsheet.
        /// </summary>
        [EnumDescription("odf-spreadsheet")]
        OdfSpreadsheet = 12,
        /// <summary>
        /// OpenXml Word.
        /// </summary>
        [EnumDescription("oxml-word")]
        OxmlWord = 13,
        /// <summary>
        /// OpenXml SpreadSheet.
        /// </summary>
        [EnumDescription("oxml-spreadsheet")]
        OxmlSpreadsheet = 14
    }
}
