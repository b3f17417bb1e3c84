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

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02
    {
        public NO_NDS_1_003_00_05_05_02Документ Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДССумУплНА
    {
        [XmlAttribute("КодОпер")]
        public string КодОпер { get; set; }

        [XmlAttribute("СумИсчисл")]
        public string СумИсчисл { get; set; }

        [XmlAttribute("СумИсчислОтгр")]
        public string СумИсчислОтгр { get; set; }

        [XmlAttribute("СумИсчислОпл")]
        public string СумИсчислОпл { get; set; }

        [XmlAttribute("СумИсчислНА")]
        public string СумИсчислНА { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02Документ
    {
        public NO_NDS_1_003_00_05_05_02ДокументНДС НДС { get; set; }

        [XmlAttribute]
        public string НомКорр { get; set; }

        [XmlAttribute]
        public string ОтчетГод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДС
    {
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУплНП СумУплНП { get; set; }

        [XmlElement("СумУплНА")]
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУплНА[] СумУплНА { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0 НалПодтв0 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0 НалВычПред0 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0 НалНеПодтв0 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДСОперНеНал ОперНеНал { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164 СумУпл164 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУплНП
    {
        [XmlAttribute]
        public string СумПУ_1731 { get; set; }

        [XmlAttribute]
        public string СумПУ_1735 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУплНА
    {
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0
    {
        [XmlAttribute]
        public string СумИсчислИтог { get; set; }

        [XmlElement("СумОпер4")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0СумОпер4[] СумОпер4 { get; set; }

        [XmlElement("КорНБВозврТов")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0КорНБВозврТов[] КорНБВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0
    {
        [XmlAttribute]
        public string СумВозмПдтв { get; set; }

        [XmlElement("СумПер")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0СумПер[] СумПер { get; set; }

        [XmlAttribute]
        public string СумВозмНеПдтв { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0
    {
        [XmlAttribute]
        public string СумНал164Ит { get; set; }

        [XmlElement("СумОпер6")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0СумОпер6[] СумОпер6 { get; set; }

        [XmlAttribute]
        public string НалВычНеПодИт { get; set; }

        [XmlAttribute]
        public string НалИсчислИт { get; set; }

        [XmlElement("КорНалИзмЦен")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0КорНалИзмЦен[] КорНалИзмЦен { get; set; }

        [XmlElement("КорНалВозврТов")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0КорНалВозврТов[] КорНалВозврТов { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСОперНеНал
    {
        [XmlElement("СумОпер7")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСОперНеНалСумОпер7[] СумОпер7 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164
    {
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОб СумНалОб { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалВыч СумНалВыч { get; set; }

        [XmlElement("СумВосУпл")]
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВосУпл[] СумВосУпл { get; set; }

        [XmlElement("СумВычИн")]
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВычИн[] СумВычИн { get; set; }

        [XmlAttribute]
        public string НалПУ164 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0СумОпер4
    {
        [XmlAttribute]
        public string НалВычПод { get; set; }

        [XmlAttribute]
        public string НалНеПод { get; set; }

        [XmlAttribute]
        public string НалВосст { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалПодтв0КорНБВозврТов
    {
        [XmlAttribute]
        public string НалВосст { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0СумПер
    {
        [XmlElement("СумОпер5")]
        public NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0СумПерСумОпер5[] СумОпер5 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0СумОпер6
    {
        [XmlAttribute]
        public string СумНал164 { get; set; }

        [XmlAttribute]
        public string НалВычНеПод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0КорНалИзмЦен
    {
        [XmlAttribute]
        public string КорИсч16423Ув { get; set; }

        [XmlAttribute]
        public string КорИсч16423Ум { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалНеПодтв0КорНалВозврТов
    {
        [XmlAttribute]
        public string КорИсч16423 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДСОперНеНалСумОпер7
    {
        [XmlAttribute]
        public string КодОпер { get; set; }

        [XmlAttribute]
        public string СтРеалТов { get; set; }

        [XmlAttribute]
        public string НалНеВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОб
    {
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов18 РеалТов18 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов10 РеалТов10 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов118 РеалТов118 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов110 РеалТов110 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбСумНалВосст СумНалВосст { get; set; }

        [XmlAttribute]
        public string НалВосстОбщ { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалСрок1511_118 РеалСрок1511_118 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалСрок1511_110 РеалСрок1511_110 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалПредИК РеалПредИК { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбВыпСМРСоб ВыпСМРСоб { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбОплПредПост ОплПредПост { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов18 КорРеалТов18 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов10 КорРеалТов10 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов118 КорРеалТов118 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов110 КорРеалТов110 { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалПредИК КорРеалПредИК { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбУплДеклар1511 УплДеклар1511 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалВыч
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
    public class NO_NDS_1_003_00_05_05_02ДокументНДСНалВычПред0СумПерСумОпер5
    {
        [XmlAttribute]
        public string НалВычПод { get; set; }

        [XmlAttribute]
        public string НалВычНеПод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов18
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов10
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов118
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалТов110
    {
        [XmlAttribute]
        public string НалБаза { get; set; }

        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбСумНалВосст
    {
        [XmlAttribute]
        public string СумНалВс { get; set; }

        [XmlAttribute]
        public string СумНал17033 { get; set; }

        [XmlAttribute]
        public string СумНалОперСт0 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалСрок1511_118
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалСрок1511_110
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбРеалПредИК
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбВыпСМРСоб
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбОплПредПост
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов18
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов10
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов118
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалТов110
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбКорРеалПредИК
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумНалОбУплДеклар1511
    {
        [XmlAttribute]
        public string СумНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВосУпл
    {
        [XmlAttribute]
        public string КодОпООС { get; set; }

        [XmlElement("СведНалГод")]
        public NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВосУплСведНалГод[] СведНалГод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВычИн
    {
        [XmlAttribute]
        public string СумНалИсч { get; set; }

        [XmlAttribute]
        public string СумНалВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВосУплСведНалГод
    {
        [XmlAttribute]
        public string НалГод { get; set; }

        [XmlAttribute]
        public string ГодОтч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДССумУпл164СумВычИнСумНалВыч
    {
    }

}
