// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_05_02
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    /// <summary>
    /// This is the entry point of this version's object graph: every value the checks read hangs
    /// below Документ, which stays null when the XML has no Документ element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02
    {
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// AnonymousType makes this the inline type of its element, so the element name comes from the
    /// referencing property (СумУплНА under НДС) and never from this class name.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУплНА
    {
        /// <summary>
        /// The explicit attribute names equal the property names, so a property can be renamed
        /// without changing which XML attribute fills it.
        /// </summary>
        [XmlAttribute("КодОпер")]
        public string КодОпер { get; set; }

        /// <summary>
        /// Amounts stay as the raw attribute text, and an absent attribute leaves null; turning the
        /// text into numbers is left to the code that reads it.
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
    /// НДС binds a child element, because a property with no XML attribute takes its own name as
    /// the element name. НомКорр and ОтчетГод are attributes of Документ itself.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументНДС НДС { get; set; }

        /// <summary>
        /// A bare [XmlAttribute] takes the property name as the attribute name, so the C# name must
        /// stay exactly НомКорр for the value to bind.
        /// </summary>
        [XmlAttribute]
        public string НомКорр { get; set; }

        [XmlAttribute]
        public string ОтчетГод { get; set; }
    }

    /// <summary>
    /// Each single-object section binds a child element of the same name and stays null when that
    /// element is missing, so every section needs a null check before use.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДС
    {
        public ФайлДокументНДССумУплНП СумУплНП { get; set; }

        /// <summary>
        /// With XmlElement the items sit directly under НДС without a wrapper element. Each
        /// occurrence becomes one array item in document order, and with none the array stays null
        /// rather than empty.
        /// </summary>
        [XmlElement("СумУплНА")]
        public ФайлДокументНДССумУплНА[] СумУплНА { get; set; }

        public ФайлДокументНДСНалПодтв0 НалПодтв0 { get; set; }

        public ФайлДокументНДСНалВычПред0 НалВычПред0 { get; set; }

        public ФайлДокументНДСНалНеПодтв0 НалНеПодтв0 { get; set; }

        /// <summary>
        /// Of the namespaces here only this one maps ОперНеНал, so the КодОпер, СтРеалТов and
        /// НалНеВыч values of its СумОпер7 items can be read only from this version.
        /// </summary>
        public ФайлДокументНДСОперНеНал ОперНеНал { get; set; }

        public ФайлДокументНДССумУпл164 СумУпл164 { get; set; }
    }

    /// <summary>
    /// Both attributes bind by property name, that is СумПУ_1731 and СумПУ_1735 without a dot. The
    /// 05_08_01 and 05_09_01 classes bind the same properties to СумПУ_173.1 and СумПУ_173.5.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУплНП
    {
        [XmlAttribute]
        public string СумПУ_1731 { get; set; }

        [XmlAttribute]
        public string СумПУ_1735 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0
    {
        [XmlAttribute]
        public string СумИсчислИтог { get; set; }

        /// <summary>
        /// The per-item values of each СумОпер4 are kept apart from СумИсчислИтог; the total is
        /// read as written, and nothing here sums the items to it.
        /// </summary>
        [XmlElement("СумОпер4")]
        public ФайлДокументНДСНалПодтв0СумОпер4[] СумОпер4 { get; set; }

        [XmlElement("КорНБВозврТов")]
        public ФайлДокументНДСНалПодтв0КорНБВозврТов[] КорНБВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалВычПред0
    {
        /// <summary>
        /// XmlSerializer takes attributes from the start tag wherever their properties sit in the
        /// class, so the order of СумВозмПдтв, СумПер and СумВозмНеПдтв here carries no meaning.
        /// </summary>
        [XmlAttribute]
        public string СумВозмПдтв { get; set; }

        /// <summary>
        /// There are two levels of repetition: each СумПер item holds its own СумОпер5 array.
        /// Reaching one НалВычПод walks СумПер and then СумОпер5, and either array may be null.
        /// </summary>
        [XmlElement("СумПер")]
        public ФайлДокументНДСНалВычПред0СумПер[] СумПер { get; set; }

        [XmlAttribute]
        public string СумВозмНеПдтв { get; set; }
    }

    /// <summary>
    /// The totals held as attributes (СумНал164Ит, НалВычНеПодИт, НалИсчислИт) sit beside the
    /// per-item arrays СумОпер6, КорНалИзмЦен and КорНалВозврТов; none of these classes relates the
    /// totals to the items.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалНеПодтв0
    {
        [XmlAttribute]
        public string СумНал164Ит { get; set; }

        [XmlElement("СумОпер6")]
        public ФайлДокументНДСНалНеПодтв0СумОпер6[] СумОпер6 { get; set; }

        [XmlAttribute]
        public string НалВычНеПодИт { get; set; }

        [XmlAttribute]
        public string НалИсчислИт { get; set; }

        [XmlElement("КорНалИзмЦен")]
        public ФайлДокументНДСНалНеПодтв0КорНалИзмЦен[] КорНалИзмЦен { get; set; }

        [XmlElement("КорНалВозврТов")]
        public ФайлДокументНДСНалНеПодтв0КорНалВозврТов[] КорНалВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСОперНеНал
    {
        [XmlElement("СумОпер7")]
        public ФайлДокументНДСОперНеНалСумОпер7[] СумОпер7 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164
    {
        /// <summary>
        /// СумНалОб and СумНалВыч map to single objects, whereas СумВосУпл and СумВычИн are arrays.
        /// НалПУ164 is an attribute of СумУпл164 itself.
        /// </summary>
        public ФайлДокументНДССумУпл164СумНалОб СумНалОб { get; set; }

        public ФайлДокументНДССумУпл164СумНалВыч СумНалВыч { get; set; }

        [XmlElement("СумВосУпл")]
        public ФайлДокументНДССумУпл164СумВосУпл[] СумВосУпл { get; set; }

        [XmlElement("СумВычИн")]
        public ФайлДокументНДССумУпл164СумВычИн[] СумВычИн { get; set; }

        [XmlAttribute]
        public string НалПУ164 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0СумОпер4
    {
        [XmlAttribute]
        public string НалВычПод { get; set; }

        [XmlAttribute]
        public string НалНеПод { get; set; }

        [XmlAttribute]
        public string НалВосст { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСНалПодтв0КорНБВозврТов
    {
        [XmlAttribute]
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
        [XmlAttribute]
        public string СумНал164 { get; set; }

        [XmlAttribute]
        public string НалВычНеПод { get; set; }
    }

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

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДСОперНеНалСумОпер7
    {
        [XmlAttribute]
        public string КодОпер { get; set; }

        [XmlAttribute]
        public string СтРеалТов { get; set; }

        [XmlAttribute]
        public string НалНеВыч { get; set; }
    }

    /// <summary>
    /// Nearly every member is a child element whose class holds a СумНал attribute, so an amount
    /// takes two steps, for example СумНалОб.РеалТов18.СумНал. It is null if either the element or
    /// the attribute is missing.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОб
    {
        public ФайлДокументНДССумУпл164СумНалОбРеалТов18 РеалТов18 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалТов10 РеалТов10 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалТов118 РеалТов118 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалТов110 РеалТов110 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбСумНалВосст СумНалВосст { get; set; }

        /// <summary>
        /// This is the only scalar of СумНалОб and is read from its start tag; its place among the
        /// element properties has no effect.
        /// </summary>
        [XmlAttribute]
        public string НалВосстОбщ { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_118 РеалСрок1511_118 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_110 РеалСрок1511_110 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбРеалПредИК РеалПредИК { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбВыпСМРСоб ВыпСМРСоб { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбОплПредПост ОплПредПост { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалТов18 КорРеалТов18 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалТов10 КорРеалТов10 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалТов118 КорРеалТов118 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалТов110 КорРеалТов110 { get; set; }

        public ФайлДокументНДССумУпл164СумНалОбКорРеалПредИК КорРеалПредИК { get; set; }

        /// <summary>
        /// Here УплДеклар1511 is a child element wrapping СумНал. The 05_08_01 and 05_09_01 classes
        /// read it as a plain attribute of СумНалОб, so code moved between versions needs a
        /// different access path.
        /// </summary>
        public ФайлДокументНДССумУпл164СумНалОбУплДеклар1511 УплДеклар1511 { get; set; }
    }

    /// <summary>
    /// Every deduction amount is an attribute directly on СумНалВыч, one step away from it, for
    /// example СумНалВыч.НалВычОбщ.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалВыч
    {
        [XmlAttribute]
        public string НалУплПокНА { get; set; }

        [XmlAttribute]
        public string НалПредНППриоб { get; set; }

        [XmlAttribute]
        public string НалУплТамож { get; set; }

        [XmlAttribute]
        public string НалУплНОТовТС { get; set; }

        [XmlAttribute]
        public string НалВычОбщ { get; set; }

        [XmlAttribute]
        public string НалПредНППок { get; set; }

        [XmlAttribute]
        public string НалИсчСМР { get; set; }

        [XmlAttribute]
        public string НалИсчПрод { get; set; }

        [XmlAttribute]
        public string НалВыч17114 { get; set; }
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
    /// The four РеалТов classes here carry НалБаза beside СумНал, while the other СумНалОб children
    /// below hold СумНал alone.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов18
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов10
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов118
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалТов110
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбСумНалВосст
    {
        /// <summary>
        /// These three attributes are bound by property name. СумНал17033 and СумНалОперСт0 stand
        /// beside СумНалВс, and no relation between them is enforced here.
        /// </summary>
        [XmlAttribute]
        public string СумНалВс { get; set; }

        [XmlAttribute]
        public string СумНал17033 { get; set; }

        [XmlAttribute]
        public string СумНалОперСт0 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_118
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбРеалСрок1511_110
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

    /// <summary>
    /// There is a separate correction class for each РеалТов variant (18, 10, 118, 110), each
    /// holding only СумНал, so a correction has no НалБаза to read.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалТов18
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалТов10
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалТов118
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумНалОбКорРеалТов110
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
    public class ФайлДокументНДССумУпл164СумНалОбУплДеклар1511
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// Each item pairs a КодОпООС attribute with its own repeated СведНалГод children, so per-year
    /// values lie two arrays deep below СумУпл164.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВосУпл
    {
        [XmlAttribute]
        public string КодОпООС { get; set; }

        [XmlElement("СведНалГод")]
        public ФайлДокументНДССумУпл164СумВосУплСведНалГод[] СведНалГод { get; set; }
    }

    /// <summary>
    /// These are the items of the repeated СумВычИн element under СумУпл164, each with СумНалИсч
    /// and СумНалВыч as attributes.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВычИн
    {
        [XmlAttribute]
        public string СумНалИсч { get; set; }

        [XmlAttribute]
        public string СумНалВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВосУплСведНалГод
    {
        /// <summary>
        /// Like the amounts, these are kept as text: neither НалГод nor ГодОтч is parsed here, so
        /// spaces or leading zeros survive as read.
        /// </summary>
        [XmlAttribute]
        public string НалГод { get; set; }

        [XmlAttribute]
        public string ГодОтч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУпл164СумВычИнСумНалВыч
    {
    }

}
