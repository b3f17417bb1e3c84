// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_05_02
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокуп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПк { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public ФайлДокументКнигаПокупКнПокСтр[] КнПокСтр { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_8_1_003_01_05_05_02
    {
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПокупКнПокСтрКодВидОпер
    {
        Значение9,
        Значение8,
        Значение2,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупКнПокСтр
    {
        [XmlElement("КодВидОпер")]
        public ФайлДокументКнигаПокупКнПокСтрКодВидОпер[] КодВидОпер { get; set; }

        public decimal СумНДСВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public ФайлДокументКнигаПокуп КнигаПокуп { get; set; }
    }

}
