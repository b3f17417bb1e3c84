/*
 * Classes that XmlSerializer maps to and from nested XML elements, holding the figures of a
 * document's tables as attributes. Each class is an anonymous schema type, so it is read only as
 * the content of the element that holds it. ФайлДокументНДПИИсчУплНалУг is the deepest. It holds
 * arrays of rows and a РасчНалУпл object, which holds a РасхОТПер object, so reading one element
 * fills the whole tree. Optional decimals are paired with a bool ...Specified flag, and
 * whole-number amounts are strings typed xs:integer.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02
{
    #region  Таблица 48


    /// <summary>
    /// AnonymousType makes the serializer treat this as the inline type of its parent element, so
    /// the class name never appears in the XML.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалИсклРасчНалУпл
    {
        /// <summary>
        /// A decimal with no matching Specified flag is always written, and reads as 0 when the
        /// attribute is absent, so a missing value and a real zero look the same.
        /// </summary>
        [XmlAttribute]
        public decimal СтоимЕдПИ { get; set; }

        [XmlAttribute]
        public decimal ДоляДрМетДПИ { get; set; }

        /// <summary>
        /// XmlSerializer pairs this flag with ДоляДрМетДПИ by name. When it is false the attribute
        /// is not written, and on reading it becomes true only if the attribute was present.
        /// Setting the decimal without also setting this to true drops the value on output.
        /// </summary>
        [XmlIgnore]
        public bool ДоляДрМетДПИSpecified { get; set; }

        [XmlAttribute]
        public decimal КолРеалДПИ { get; set; }

        [XmlIgnore]
        public bool КолРеалДПИSpecified { get; set; }

        [XmlAttribute]
        public decimal ВырРеалДПИ { get; set; }

        [XmlIgnore]
        public bool ВырРеалДПИSpecified { get; set; }

        /// <summary>
        /// The XML name contains a dot, which a C# identifier can't, so the attribute name is given
        /// explicitly.
        /// </summary>
        [XmlAttribute("ВырРеалДПИ105.3")]
        public decimal ВырРеалДПИ1053 { get; set; }

        [XmlIgnore]
        public bool ВырРеалДПИ1053Specified { get; set; }

        [XmlAttribute]
        public decimal РасхНПДост { get; set; }

        [XmlIgnore]
        public bool РасхНПДостSpecified { get; set; }

        [XmlAttribute]
        public decimal РасхНПАфнж { get; set; }

        [XmlIgnore]
        public bool РасхНПАфнжSpecified { get; set; }

        [XmlAttribute]
        public decimal НалБаза { get; set; }

        /// <summary>
        /// Kept as a string typed xs:integer, whose range is unbounded, so it isn't limited by a
        /// fixed-width numeric type. Callers parse it themselves, and null leaves the attribute
        /// out.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НалИсчисл { get; set; }

        [XmlAttribute("НалИсчисл105.3", DataType = "integer")]
        public string НалИсчисл1053 { get; set; }
    }
    #endregion	
    #region  Таблица 47
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн
    {
        [XmlAttribute]
        public string КодОснов { get; set; }

        [XmlAttribute]
        public decimal КолПИНал { get; set; }

        [XmlAttribute]
        public decimal КоэфКподз { get; set; }

        [XmlIgnore]
        public bool КоэфКподзSpecified { get; set; }

        [XmlAttribute]
        public decimal КоэфКтд { get; set; }

        [XmlIgnore]
        public bool КоэфКтдSpecified { get; set; }
    }
    #endregion
    #region  Таблица 40
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалИсклКолПИУчНал
    {
        /// <summary>
        /// XmlElement on an array writes each item as its own КолПИНалОсн element directly inside
        /// the parent, with no wrapping element. A null array writes nothing.
        /// </summary>
        [XmlElement("КолПИНалОсн")]
        public ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн[] КолПИНалОсн { get; set; }

        [XmlAttribute]
        public string ОКТМО { get; set; }

        [XmlAttribute]
        public string СерЛицНедр { get; set; }

        [XmlAttribute]
        public string НомЛицНедр { get; set; }

        [XmlAttribute]
        public string ВидЛицНедр { get; set; }
    }
    #endregion
    #region  6. 11 - ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод
    {
        [XmlAttribute]
        public string КодДПИ { get; set; }

        [XmlAttribute]
        public decimal КоличДПИ { get; set; }

        [XmlAttribute]
        public decimal ДоляДПИОбщКол { get; set; }

        [XmlAttribute]
        public decimal СумРасхДобПИ { get; set; }

        [XmlIgnore]
        public bool СумРасхДобПИSpecified { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ
    {
        [XmlAttribute]
        public decimal ПрРасхДобПер { get; set; }

        [XmlAttribute]
        public decimal ОстНПНачПер { get; set; }

        [XmlAttribute]
        public decimal ОстНПКонПер { get; set; }

        [XmlAttribute]
        public decimal ПрРасхДПИПер { get; set; }

        [XmlAttribute]
        public decimal ВнереалРасхДПИ { get; set; }

        [XmlAttribute]
        public decimal КосвРасхДПИ { get; set; }

        [XmlAttribute]
        public decimal КосвРасхДр { get; set; }

        [XmlAttribute]
        public decimal ПрРасхПерОбщ { get; set; }

        [XmlAttribute]
        public decimal КосвИнРасхПер { get; set; }

        [XmlAttribute]
        public decimal РасхОбщДобПер { get; set; }
    }
    #endregion
    #region 11 - Класс ФайлДокументНДПИИсчУплНалУг
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалУг
    {
        /// <summary>
        /// XmlArrayItem keeps a wrapping ДанДПИУг element and writes each entry as a ДанДПИУгУч
        /// child inside it. IsNullable false means null entries are skipped rather than written as
        /// nil elements.
        /// </summary>
        [XmlArrayItem("ДанДПИУгУч", IsNullable = false)]
        public ФайлДокументНДПИИсчУплНалУгДанДПИУгУч[] ДанДПИУг { get; set; }

        /// <summary>
        /// With no attribute this becomes a child element named РасчНалУпл, and null writes no
        /// element.
        /// </summary>
        public ФайлДокументНДПИИсчУплНалУгРасчНалУпл РасчНалУпл { get; set; }

        /// <summary>
        /// Wrapped like ДанДПИУг: a РасчНалВыч element holding one РасчНалВычПер child per entry.
        /// </summary>
        [XmlArrayItem("РасчНалВычПер", IsNullable = false)]
        public ФайлДокументНДПИИсчУплНалУгРасчНалВычПер[] РасчНалВыч { get; set; }

        [XmlAttribute]
        public string КБК { get; set; }

        [XmlAttribute]
        public string СерЛицНедр { get; set; }

        [XmlAttribute]
        public string НомЛицНедр { get; set; }

        [XmlAttribute]
        public string ВидЛицНедр { get; set; }

        [XmlAttribute]
        public string ОКЕИ { get; set; }

        [XmlAttribute]
        public string ОКТМО { get; set; }

        [XmlAttribute]
        public decimal Ктд { get; set; }

        [XmlIgnore]
        public bool КтдSpecified { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалУгРасчНалУпл
    {
        /// <summary>
        /// A nested child element, so reading РасчНалУпл fills this object too, and null omits it.
        /// </summary>
        public ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер РасхОТПер { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ОстНачПер { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string РасхОТВыч { get; set; }

        [XmlAttribute]
        public decimal КоэфКт { get; set; }

        [XmlIgnore]
        public bool КоэфКтSpecified { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ИсчислУчУг { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string НалВычПред { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ИсчислПерУпл { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ОстКонПер { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер
    {
        /// <summary>
        /// The total is xs:integer text, while the parts below are optional decimals gated by
        /// Specified flags.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string РасхОТПерВс { get; set; }

        [XmlAttribute]
        public decimal МатРасх { get; set; }

        [XmlIgnore]
        public bool МатРасхSpecified { get; set; }

        [XmlAttribute]
        public decimal РасхАмИмущ { get; set; }

        [XmlIgnore]
        public bool РасхАмИмущSpecified { get; set; }

        [XmlAttribute]
        public decimal РасхРекон { get; set; }

        [XmlIgnore]
        public bool РасхРеконSpecified { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДПИИсчУплНалУгРасчНалВычПер
    {
        /// <summary>
        /// A plain string attribute with no data type, so the serializer writes its text without
        /// format checks.
        /// </summary>
        [XmlAttribute]
        public string НачПравНалВыч { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string НалВычНач { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string НалВычПред { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string НалВычТек { get; set; }

        [XmlAttribute(DataType = "integer")]
        public string ОстНалВычКон { get; set; }

        [XmlAttribute]
        public string КонПравНалВыч { get; set; }
    }
    #endregion
}
