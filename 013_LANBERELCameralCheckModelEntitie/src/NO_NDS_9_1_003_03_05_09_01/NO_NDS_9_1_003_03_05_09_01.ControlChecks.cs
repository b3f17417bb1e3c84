// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_09_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПрод
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродОсвВсКПр { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public ФайлДокументКнигаПродКнПродСтр[] КнПродСтр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр20 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПродКнПродСтрКодВидОпер
    {
        [XmlEnum("2")]
        Item2,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПродКнПродСтр
    {
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ФайлДокументКнигаПродКнПродСтрКодВидОпер[] КодВидОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ20 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументКнигаПрод КнигаПрод { get; set; }
    }

}
