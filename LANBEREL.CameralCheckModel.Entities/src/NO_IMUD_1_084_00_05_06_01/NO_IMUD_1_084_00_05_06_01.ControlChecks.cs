// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_06_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Entry class for deserialization. With no XmlRoot attribute, XmlSerializer takes the root
    /// element name from the class name, Файл. AnonymousType marks the type as having no named
    /// schema type.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class Файл
    {
        /// <summary>
        /// The single Документ child, which is null when the element is missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// The XML has a wrapper element named ИмущНД, taken from the property name. Each СумНалПУ
        /// element inside it becomes one ФайлДокументИмущНД entry, so despite the class name every
        /// entry holds one СумНалПУ. Children of the wrapper with any other name are not read as
        /// entries. IsNullable = false leaves null entries out on writing instead of writing them
        /// with xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("СумНалПУ", IsNullable = false)]
        public ФайлДокументИмущНД[] ИмущНД { get; set; }
    }

    /// <summary>
    /// Each entry mixes five text attributes with three repeated child groups. The class ties
    /// neither to the other, so it accepts totals with no detail rows and the reverse.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНД
    {
        [XmlAttribute]
        public string НалИсчислПер { get; set; }

        /// <summary>
        /// Repeated РасОбДеятРФ elements sit directly inside СумНалПУ with no wrapper and fill this
        /// array in document order. РасОБНедИО and ОбъектОблНал below follow the same rule.
        /// </summary>
        [XmlElement("РасОбДеятРФ")]
        public ФайлДокументИмущНДРасОбДеятРФ[] РасОбДеятРФ { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so this string must match the documents exactly, capital Б
        /// included. An element with other casing is skipped.
        /// </summary>
        [XmlElement("РасОБНедИО")]
        public ФайлДокументИмущНДРасОБНедИО[] РасОБНедИО { get; set; }

        [XmlAttribute]
        public string НалПУ { get; set; }

        [XmlAttribute]
        public string НалИсчисл1кв { get; set; }

        [XmlAttribute]
        public string НалИсчисл2кв { get; set; }

        [XmlAttribute]
        public string НалИсчисл3кв { get; set; }

        [XmlElement("ОбъектОблНал")]
        public ФайлДокументИмущНДОбъектОблНал[] ОбъектОблНал { get; set; }
    }

    /// <summary>
    /// One block per property kind: ВидИмущ as text, plus one РасчНал child and one ДанРасСтПер
    /// child, whose element names come from the property names.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФ
    {
        public ФайлДокументИмущНДРасОбДеятРФРасчНал РасчНал { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПер ДанРасСтПер { get; set; }

        [XmlAttribute]
        public string ВидИмущ { get; set; }
    }

    /// <summary>
    /// Rows read from РасОБНедИО. All seven values stay strings, so codes like КодНалЛьг keep their
    /// exact text, and amounts need parsing before any comparison.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОБНедИО
    {
        [XmlAttribute]
        public string НалИсчислПер { get; set; }

        [XmlAttribute]
        public string КодЛгУмен { get; set; }

        [XmlAttribute]
        public string СумЛгУмен { get; set; }

        [XmlAttribute]
        public string НомКад { get; set; }

        [XmlAttribute]
        public string КодНалЛьг { get; set; }

        [XmlAttribute]
        public string КодЛгПНС { get; set; }

        [XmlAttribute]
        public string СумНалИсчисл { get; set; }
    }

    /// <summary>
    /// Only СтОст3112 is mapped. Any other attributes of ОбъектОблНал are skipped while reading.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДОбъектОблНал
    {
        [XmlAttribute]
        public string СтОст3112 { get; set; }
    }

    /// <summary>
    /// Twelve text attributes. None is parsed on reading, so an empty or malformed amount shows up
    /// only where a check converts it.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФРасчНал
    {
        [XmlAttribute]
        public string НалИсчислПер { get; set; }

        [XmlAttribute]
        public string СтИмущ { get; set; }

        [XmlAttribute]
        public string СтИмущНеобл { get; set; }

        [XmlAttribute]
        public string КодНалЛьг { get; set; }

        [XmlAttribute]
        public string ДолСт { get; set; }

        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string НалСтав { get; set; }

        [XmlAttribute]
        public string Кжд { get; set; }

        [XmlAttribute]
        public string СумНалИсчисл { get; set; }

        [XmlAttribute]
        public string КодЛгУмен { get; set; }

        [XmlAttribute]
        public string СумЛгУмен { get; set; }

        [XmlAttribute]
        public string СумНалПред { get; set; }
    }

    /// <summary>
    /// Thirteen optional child elements, one per property name from ОстСтом0101 to ОстСтом3112.
    /// Each has its own class although all thirteen classes have the same two attributes, so a new
    /// attribute must be added to every one of them. A missing child leaves its property null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПер
    {
        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0101 ОстСтом0101 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0102 ОстСтом0102 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0103 ОстСтом0103 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0104 ОстСтом0104 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0105 ОстСтом0105 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0106 ОстСтом0106 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0107 ОстСтом0107 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0108 ОстСтом0108 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0109 ОстСтом0109 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0110 ОстСтом0110 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0111 ОстСтом0111 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0112 ОстСтом0112 { get; set; }

        public ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом3112 ОстСтом3112 { get; set; }
    }

    /// <summary>
    /// Two text attributes, СтОстОН and СтЛьгИмущ. Every class down to ОстСтом3112 repeats this
    /// exact shape.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0101
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0102
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0103
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0104
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0105
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0106
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0107
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0108
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0109
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0110
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0111
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом0112
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

    /// <summary>
    /// Last of the thirteen identical shapes, for the ОстСтом3112 element. Like the others, its
    /// values are null when the attributes are absent.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИмущНДРасОбДеятРФДанРасСтПерОстСтом3112
    {
        [XmlAttribute]
        public string СтОстОН { get; set; }

        [XmlAttribute]
        public string СтЛьгИмущ { get; set; }
    }

}
