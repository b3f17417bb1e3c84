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
        Png,

        // Виды содержимого вложений, которые программа различает сама; в описание пакета
        // (типСодержимого) они не пишутся.

        /// <summary>
        /// Уведомление к вложению (в списке вложений не показывается).
        /// </summary>
        Notice,

        /// <summary>
        /// Печатная форма вложения (в списке вложений не показывается).
        /// </summary>
        PrintedForm,

        /// <summary>
        /// Связанный файл вложения описи.
        /// </summary>
        InvAttach,

        /// <summary>
        /// Изображение (скан или фото документа).
        /// </summary>
        Image,

        /// <summary>
        /// Скан документа.
        /// </summary>
        Scan,

        /// <summary>
        /// Фотография.
        /// </summary>
        Photo,

        /// <summary>
        /// Исходящий документ.
        /// </summary>
        OutgoingDocument,

        /// <summary>
        /// Входящий документ.
        /// </summary>
        IncomingDocument,

        // Синонимы существующих видов; стоят последними, чтобы не сдвигать нумерацию. В XML не
        // участвуют: значение пишется и читается по основному члену.

        /// <summary>
        /// Вид не определён, то же, что <see cref="Unknown"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Unknown")]
        Undefined = Unknown,

        /// <summary>
        /// Транспортный файл XML, то же, что <see cref="Xml"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Xml")]
        XMLTransport = Xml,

        /// <summary>
        /// XML, сформированный программой, то же, что <see cref="Xml"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Xml")]
        Generated = Xml,

        /// <summary>
        /// XML документа вида DocNalNalogPlatOtm, то же, что <see cref="Xml"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Xml")]
        DocNalNalogPlatOtm = Xml,

        /// <summary>
        /// XML вложения описи, то же, что <see cref="Xml"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Xml")]
        ProperXmlT1 = Xml,

        /// <summary>
        /// PDF, то же, что <see cref="Pdf"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_Pdf")]
        PDF = Pdf,

        /// <summary>
        /// Документ MS Word, то же, что <see cref="MsWord"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_MsWord")]
        Word = MsWord,

        /// <summary>
        /// Документ MS Word, то же, что <see cref="MsWord"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_MsWord")]
        MicrosoftWord = MsWord,

        /// <summary>
        /// Книга MS Excel, то же, что <see cref="MsExcel"/>.
        /// </summary>
        [XmlIgnore]
        [FriendlyName(typeof(Resources), "ContentType_MsExcel")]
        Excel = MsExcel,

        /// <summary>
        /// Открепленная подпись, то же, что <see cref="Sgn"/>.
        /// </summary>
        [XmlIgnore]
        ProperCadesT1Sig = Sgn,

        /// <summary>
        /// Уведомление к вложению, то же, что <see cref="Notice"/>.
        /// </summary>
        [XmlIgnore]
        Notification = Notice
    }
}
