// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_DOHINORG
{
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot makes Файл the root element name this class reads, and Документ is its one child.
    /// </summary>
    [XmlRoot("Файл")]
    public class NO_DOHINORG_1_016_00_05_01_03
    {
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// The decimal attributes are parsed during deserialization with invariant XML rules. An absent
    /// one stays 0, while text such as "13,5" or "1 000" aborts the whole read with
    /// InvalidOperationException. The string ones, СумНалогР, КодДох and Валюта, keep any text
    /// unchecked.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОргРасчВыплДохДохРасчНал
    {
        [XmlAttribute]
        public string СумНалогР { get; set; }

        [XmlAttribute]
        public string КодДох { get; set; }

        [XmlAttribute]
        public decimal СтавкаНал { get; set; }

        [XmlAttribute]
        public decimal СумНалРЕПО { get; set; }

        [XmlAttribute]
        public decimal СумНалог { get; set; }

        [XmlAttribute]
        public decimal СумДохДоНал { get; set; }

        [XmlAttribute]
        public string Валюта { get; set; }

        [XmlAttribute]
        public decimal КурсПрчислБюдж { get; set; }
    }

    /// <summary>
    /// AnonymousType = true only affects generated schema; reading still binds by the element and
    /// attribute names.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string НомКорр { get; set; }

        public ФайлДокументДохИнОрг ДохИнОрг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОрг
    {
        public ФайлДокументДохИнОргСумНалПУ СумНалПУ { get; set; }

        /// <summary>
        /// Repeated РасчВыплДох and НалВыплДох children are gathered into arrays in document order,
        /// with no wrapping element. Each РасчВыплДох in turn holds its own ДохРасчНал rows.
        /// </summary>
        [XmlElement("РасчВыплДох")]
        public ФайлДокументДохИнОргРасчВыплДох[] РасчВыплДох { get; set; }

        [XmlElement("НалВыплДох")]
        public ФайлДокументДохИнОргНалВыплДох[] НалВыплДох { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОргСумНалПУ
    {
        [XmlElement("СумНалПУКод")]
        public ФайлДокументДохИнОргСумНалПУСумНалПУКод[] СумНалПУКод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОргРасчВыплДох
    {
        [XmlElement("ДохРасчНал")]
        public ФайлДокументДохИнОргРасчВыплДохДохРасчНал[] ДохРасчНал { get; set; }
    }

    /// <summary>
    /// All five values stay text, unlike the decimal fields of ДохРасчНал, so malformed amounts
    /// here load without error.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОргНалВыплДох
    {
        [XmlAttribute]
        public string СумУплКв { get; set; }

        [XmlAttribute]
        public string СумУплНеПер { get; set; }

        [XmlAttribute]
        public string СумНачПер { get; set; }

        [XmlAttribute]
        public string СумУплПред { get; set; }

        [XmlAttribute]
        public string КодДох { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументДохИнОргСумНалПУСумНалПУКод
    {
        [XmlAttribute]
        public string НалПУ { get; set; }
    }

}
