// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_03_01
{
    /// <summary>
    /// One coal section, made of registration attributes and three child blocks. Every scalar here
    /// is kept as text, so a check that compares amounts must parse them first, for example
    /// "1200.5" into 1200.5.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУг
    {
        /// <summary>
        /// This attribute and the licence series, number and type that follow are read verbatim;
        /// each is null when its attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }

        /// <summary>
        /// ДанДПИУг, РасчНалУпл and РасчНалВыч come from child elements of those names, and each is
        /// null when its element is missing.
        /// </summary>
        public ФайлДокументНДПИИсчУплНалУгДанДПИУг ДанДПИУг { get; set; }

        public ФайлДокументНДПИИсчУплНалУгРасчНалУпл РасчНалУпл { get; set; }

        public ФайлДокументНДПИИсчУплНалУгРасчНалВыч РасчНалВыч { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгДанДПИУг
    {
        /// <summary>
        /// ДанДПИУгУч elements repeat directly under ДанДПИУг with no further wrapper. The array
        /// stays null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДанДПИУгУч")]
        public ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУч[] ДанДПИУгУч { get; set; }
    }

    /// <summary>
    /// Pairs the ОКТМО and КодДПИ attributes with two child blocks of identical shape, a basis code
    /// and a quantity.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        /// <summary>
        /// XmlSerializer uses the property name as the element name, so the element is matched
        /// literally as КолДПИ_0, underscore included.
        /// </summary>
        public ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИ_0 КолДПИ_0 { get; set; }

        public ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИОбщ КолДПИОбщ { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИ_0
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        /// <summary>
        /// The quantity stays text, so summing quantities across records needs explicit parsing
        /// with a culture whose decimal separator matches the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолДПИ { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИОбщ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОснов { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолДПИ { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгРасчНалВыч
    {
        /// <summary>
        /// Repeated РасчНалВычУч elements, one per deduction record.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалВычУч")]
        public ФайлДокументНДПИИсчУплНалУгРасчНалВычРасчНалВычУч[] РасчНалВычУч { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгРасчНалВычРасчНалВычУч
    {
        /// <summary>
        /// All six figures of a deduction record, from the starting entitlement to the closing one,
        /// are attribute text. A check comparing the opening balance plus the current deduction
        /// with the closing balance must parse each of them first.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НачПравНалВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстНалВычКон { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КонПравНалВыч { get; set; }
    }

    public class ФайлДокументНДПИИсчУплНалУгРасчНалУпл
    {
        /// <summary>
        /// Attributes and the single child РасхОТПер are declared interleaved, but XmlSerializer
        /// reads the attributes from the element itself whatever their place in the class;
        /// РасхОТПер is the only child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстНачПер { get; set; }

        public ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер РасхОТПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОТВыч { get; set; }

        /// <summary>
        /// The coefficient stays text. Parsing "0.85" with a culture that uses a comma as its
        /// decimal separator would fail, so it is parsed with an invariant culture.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфКт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИсчислУчУг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИсчислПерУпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстКонПер { get; set; }
    }

    /// <summary>
    /// Expense breakdown held as attribute text: a total and three parts. Any relation between the
    /// total and its parts is only checked after parsing.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОТПерВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МатРасх { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхАмИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхРекон { get; set; }
    }

    /// <summary>
    /// Ten cost figures for the period, all attribute text and each null when its attribute is
    /// absent.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрРасхДобПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстНПНачПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстНПКонПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрРасхДПИПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнереалРасхДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КосвРасхДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КосвРасхДр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрРасхПерОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КосвИнРасхПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОбщДобПер { get; set; }
    }

    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд
    {
        /// <summary>
        /// Repeated СумРасхДПИВид elements sit next to the ОКЕИ unit attribute of the same element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумРасхДПИВид")]
        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИВид[] СумРасхДПИВид { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ { get; set; }
    }

    /// <summary>
    /// One cost row per mineral code, with quantity, share and expense sum as text.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИВид
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоличДПИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляДПИОбщКол { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхДобПИ { get; set; }
    }
}
