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
        [XmlAttribute]
        public string НомКорр { get; set; }

        public NO_NDS_1_003_00_05_05_02ДокументНДС НДС { get; set; }

        [XmlAttribute]
        public string ОтчетГод { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_1_003_00_05_05_02ДокументНДС
    {
        [XmlAttribute]
        public string СумУплНП { get; set; }

        [XmlAttribute]
        public string СумУплНА { get; set; }

        [XmlAttribute]
        public string НалПодтв0 { get; set; }

        [XmlAttribute]
        public string НалВычПред0 { get; set; }

        [XmlAttribute]
        public string НалНеПодтв0 { get; set; }

        [XmlAttribute]
        public string ОперНеНал { get; set; }

        [XmlAttribute]
        public string СумУпл164 { get; set; }
    }

}
