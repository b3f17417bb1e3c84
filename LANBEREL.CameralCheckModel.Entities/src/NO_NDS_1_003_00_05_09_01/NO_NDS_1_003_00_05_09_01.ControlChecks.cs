// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_09_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// This is the root of the graph: only a root element named Файл with no XML namespace is
    /// accepted, and Документ below it is null when the element is missing.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// There is one item per СумУплНА element under НДС. The explicit names match the properties,
    /// so renaming a property keeps the binding.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУплНА
    {
        [XmlAttribute("КодОпер")]
        public string КодОпер { get; set; }

        /// <summary>
        /// Amounts stay as the raw attribute text; absence gives null, and conversion to numbers
        /// belongs to the reading code.
        /// </summary>
        [XmlAttribute("СумИсчисл")]
        public string СумИсчисл { get; set; }

        [XmlAttribute("СумИсчислОтгр")]
        public string СумИсчислОтгр { get; set; }

        [XmlAttribute("СумИсчислОпл")]
        public string СумИсчислОпл { get; set; }

        [XmlAttribute("СумИсчислНА")]
        public string СумИсчислНА { get; set; }
    }

    /// <summary>
    /// НДС binds a child element, while НомКорр and ОтчетГод are attributes of Документ; other
    /// children of Документ are skipped when reading.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [System.Xml.Serialization.XmlAttributeAttribute("НомКорр")]
        public string НомКорр { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НДС")]
        public ФайлДокументНДС НДС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    /// <summary>
    /// There is no ОперНеНал member, so that element under НДС is passed over on reading, as in the
    /// 05_08_01 namespace.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДС
    {
        [System.Xml.Serialization.XmlElementAttribute("СумУплНП")]
        public ФайлДокументНДССумУплНП СумУплНП { get; set; }

        /// <summary>
        /// Repetition is flat: each СумУплНА directly under НДС becomes one item in document order,
        /// and with none the array is null, not empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумУплНА")]
        public ФайлДокументНДССумУплНА[] СумУплНА { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НалПодтв0")]
        public ФайлДокументНДСНалПодтв0 НалПодтв0 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НалВычПред0")]
        public ФайлДокументНДСНалВычПред0 НалВычПред0 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НалНеПодтв0")]
        public ФайлДокументНДСНалНеПодтв0 НалНеПодтв0 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("СумУпл164")]
        public ФайлДокументНДССумУпл164 СумУпл164 { get; set; }
    }

    /// <summary>
    /// This adds СумЗВ_1761 and СумПУ_СЗПК to the two dotted attributes; each property is null on
    /// its own when its attribute is absent.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУплНП
    {
        /// <summary>
        /// The dot in СумПУ_173.1 cannot appear in a C# name, so the explicit string carries it;
        /// the binding depends on the string, not on the property name.
        /// </summary>
        [XmlAttribute(AttributeName = "СумПУ_173.1")]
        public string СумПУ_1731 { get; set; }

        [XmlAttribute(AttributeName = "СумПУ_173.5")]
        public string СумПУ_1735 { get; set; }

        /// <summary>
        /// With a bare [XmlAttribute] the attribute name is the property name, so СумЗВ_1761 and
        /// СумПУ_СЗПК must be spelled exactly so in the XML.
        /// </summary>
        [XmlAttribute]
        public string СумЗВ_1761 { get; set; }

        [XmlAttribute]
        public string СумПУ_СЗПК { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0
    {
        [XmlAttribute("СумИсчислИтог")]
        public string СумИсчислИтог { get; set; }

        /// <summary>
        /// Each СумОпер4 item carries НалВычПод, НалНеПод and НалВосст. None of these classes sums
        /// them to СумИсчислИтог, which is read as written.
        /// </summary>
        [XmlElement("СумОпер4")]
        public ФайлДокументНДСНалПодтв0СумОпер4[] СумОпер4 { get; set; }

        /// <summary>
        /// These are repeated КорНБВозврТов children, each holding one НалВосст; the array is null
        /// when none occur.
        /// </summary>
        [XmlElement("КорНБВозврТов")]
        public ФайлДокументНДСНалПодтв0КорНБВозврТов[] КорНБВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалВычПред0
    {
        [XmlAttribute("СумВозмПдтв")]
        public string СумВозмПдтв { get; set; }

        /// <summary>
        /// Each СумПер item holds its own СумОпер5 array, so reaching one amount iterates both
        /// arrays, either of which may be null.
        /// </summary>
        [XmlElement("СумПер")]
        public ФайлДокументНДСНалВычПред0СумПер[] СумПер { get; set; }

        [XmlAttribute("СумВозмНеПдтв")]
        public string СумВозмНеПдтв { get; set; }
    }

    /// <summary>
    /// Three totals sit as attributes beside three per-item arrays; each is filled independently
    /// and may be null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалНеПодтв0
    {
        [XmlAttribute("СумНал164Ит")]
        public string СумНал164Ит { get; set; }

        /// <summary>
        /// These are flat СумОпер6 items, each with its own СумНал164 and НалВычНеПод, read
        /// independently of the totals beside them.
        /// </summary>
        [XmlElement("СумОпер6")]
        public ФайлДокументНДСНалНеПодтв0СумОпер6[] СумОпер6 { get; set; }

        [XmlAttribute("НалВычНеПодИт")]
        public string НалВычНеПодИт { get; set; }

        [XmlAttribute("НалИсчислИт")]
        public string НалИсчислИт { get; set; }

        [XmlElement("КорНалИзмЦен")]
        public ФайлДокументНДСНалНеПодтв0КорНалИзмЦен[] КорНалИзмЦен { get; set; }

        [XmlElement("КорНалВозврТов")]
        public ФайлДокументНДСНалНеПодтв0КорНалВозврТов[] КорНалВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164
    {
        /// <summary>
        /// СумНалОб and СумНалВыч map to single objects and are null when their element is absent.
        /// </summary>
        [XmlElement("СумНалОб")]
        public ФайлДокументНДССумУпл164СумНалОб СумНалОб { get; set; }

        [XmlElement("СумНалВыч")]
        public ФайлДокументНДССумУпл164СумНалВыч СумНалВыч { get; set; }

        [XmlElement("СумВосУпл")]
        public ФайлДокументНДССумУпл164СумВосУпл[] СумВосУпл { get; set; }

        /// <summary>
        /// Unlike the 05_08_01 namespace, СумВычИн items here use a class named after the element,
        /// with the same two attributes СумНалИсч and СумНалВыч.
        /// </summary>
        [XmlElement("СумВычИн")]
        public ФайлДокументНДССумУпл164СумВычИн[] СумВычИн { get; set; }

        /// <summary>
        /// This is an attribute of СумУпл164 itself, beside its element children.
        /// </summary>
        [XmlAttribute("НалПУ164")]
        public string НалПУ164 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0СумОпер4
    {
        [XmlAttribute("НалВычПод")]
        public string НалВычПод { get; set; }

        [XmlAttribute("НалНеПод")]
        public string НалНеПод { get; set; }

        [XmlAttribute("НалВосст")]
        public string НалВосст { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалВычПред0СумПер
    {
        [XmlElement("СумОпер5")]
        public ФайлДокументНДСНалВычПред0СумПерСумОпер5[] СумОпер5 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалНеПодтв0СумОпер6
    {
        /// <summary>
        /// The long XmlAttributeAttribute form with AttributeName binds exactly as
        /// [XmlAttribute("СумНал164")] would.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНал164")]
        public string СумНал164 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НалВычНеПод")]
        public string НалВычНеПод { get; set; }
    }

    /// <summary>
    /// Bare and XmlElement-marked properties bind alike, since a bare name is already the element
    /// name. Most children hold just СумНал, so an amount reads as, for example,
    /// СумНалОб.РеалТов20.СумНал, and is null if either level is missing.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОб
    {
        [XmlElement("СумНалВосст")]
        public ФайлДокументНДССумУпл164СумНалОбСумНалВосст СумНалВосст { get; set; }

        /// <summary>
        /// This is a scalar attribute of СумНалОб; its position among the element properties has no
        /// effect on reading.
        /// </summary>
        [XmlAttribute("НалВосстОбщ")]
        public string НалВосстОбщ { get; set; }

        [XmlElement("РеалТов10")]
        public ФайлДокументНДССумУпл164СумНалОбРеалТов10 РеалТов10 { get; set; }

        [XmlElement("РеалТов110")]
        public ФайлДокументНДССумУпл164СумНалОбРеалТов110 РеалТов110 { get; set; }

        [XmlElement("РеалТов18")]
        public ФайлДокументНДССумУпл164СумНалОбРеалТов18 РеалТов18 { get; set; }

        [XmlElement("РеалТов118")]
        public ФайлДокументНДССумУпл164СумНалОбРеалТов118 РеалТов118 { get; set; }

        [XmlElement("РеалПредИК")]
        public ФайлДокументНДССумУпл164СумНалОбРеалПредИК РеалПредИК { get; set; }

        [XmlElement("ВыпСМРСоб")]
        public ФайлДокументНДССумУпл164СумНалОбВыпСМРСоб ВыпСМРСоб { get; set; }

        [XmlElement("ОплПредПост")]
        public ФайлДокументНДССумУпл164СумНалОбОплПредПост ОплПредПост { get; set; }

        [XmlElement("КорРеалПредИК")]
        public ФайлДокументНДССумУпл164СумНалОбКорРеалПредИК КорРеалПредИК { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалТов20 РеалТов20 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалТов120 РеалТов120 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_20 РеалСрок1511_20 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_10 РеалСрок1511_10 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалТов КорРеалТов { get; set; }

        /// <summary>
        /// This is read as a plain attribute, СумНалОб.УплДеклар1511, not through a child element
        /// as in the 05_05_02 namespace.
        /// </summary>
        [XmlAttribute]
        public string УплДеклар1511 { get; set; }
    }

    /// <summary>
    /// All deduction amounts are attributes directly on СумНалВыч, one access away, for example
    /// СумНалВыч.НалВычОбщ.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалВыч
    {
        [XmlAttribute("НалУплПокНА")]
        public string НалУплПокНА { get; set; }

        [XmlAttribute("НалВычОбщ")]
        public string НалВычОбщ { get; set; }

        [XmlAttribute("НалПредНППриоб")]
        public string НалПредНППриоб { get; set; }

        [XmlAttribute("НалПредНППок")]
        public string НалПредНППок { get; set; }

        [XmlAttribute("НалИсчСМР")]
        public string НалИсчСМР { get; set; }

        [XmlAttribute("НалУплТамож")]
        public string НалУплТамож { get; set; }

        [XmlAttribute("НалУплНОТовТС")]
        public string НалУплНОТовТС { get; set; }

        [XmlAttribute("НалИсчПрод")]
        public string НалИсчПрод { get; set; }

        /// <summary>
        /// This is bound by property name, so the XML must use exactly НалВыч17114.
        /// </summary>
        [XmlAttribute]
        public string НалВыч17114 { get; set; }
    }

    /// <summary>
    /// Each item pairs a КодОпООС attribute with its own СведНалГод array, so per-year data lies
    /// two arrays deep under СумУпл164.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВосУпл
    {
        [XmlElement("СведНалГод")]
        public ФайлДокументНДССумУпл164СумВосУплСведНалГод[] СведНалГод { get; set; }

        [XmlAttribute]
        public string КодОпООС { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВычИн
    {
        [XmlAttribute]
        public string СумНалИсч { get; set; }

        [XmlAttribute]
        public string СумНалВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалВычПред0СумПерСумОпер5
    {
        [XmlAttribute]
        public string НалВычПод { get; set; }

        [XmlAttribute]
        public string НалВычНеПод { get; set; }
    }

    /// <summary>
    /// СумНалВс and СумНалОперСт0 bind by explicit names and СумНал17033 by property name; both
    /// forms give the same attribute names.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбСумНалВосст
    {
        [XmlAttribute("СумНалВс")]
        public string СумНалВс { get; set; }

        [XmlAttribute("СумНалОперСт0")]
        public string СумНалОперСт0 { get; set; }

        [XmlAttribute]
        public string СумНал17033 { get; set; }
    }

    /// <summary>
    /// The РеалТов classes of this version hold only СумНал, so there is no НалБаза to read.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов10
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов110
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов18
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов118
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалПредИК
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбВыпСМРСоб
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбОплПредПост
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалПредИК
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВосУплСведНалГод
    {
        /// <summary>
        /// Both values stay text. ГодОтч is not parsed as a year, so spaces or leading zeros
        /// survive as read.
        /// </summary>
        [XmlAttribute("НалГод")]
        public string НалГод { get; set; }

        [XmlAttribute("ГодОтч")]
        public string ГодОтч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0КорНБВозврТов
    {
        [XmlAttribute]
        public string НалВосст { get; set; }
    }

    /// <summary>
    /// Each item carries two attributes, КорИсч16423Ув and КорИсч16423Ум, and each is null on its
    /// own when absent.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалНеПодтв0КорНалИзмЦен
    {
        [XmlAttribute]
        public string КорИсч16423Ув { get; set; }

        [XmlAttribute]
        public string КорИсч16423Ум { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалНеПодтв0КорНалВозврТов
    {
        [XmlAttribute]
        public string КорИсч16423 { get; set; }
    }

    /// <summary>
    /// These five classes each hold one СумНал, read through the СумНалОб properties of the same
    /// names, such as РеалСрок1511_20.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов20
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов120
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_20
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_10
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// A single КорРеалТов with one СумНал stands in place of the four per-variant correction
    /// elements of the 05_05_02 namespace.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалТов
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

}
