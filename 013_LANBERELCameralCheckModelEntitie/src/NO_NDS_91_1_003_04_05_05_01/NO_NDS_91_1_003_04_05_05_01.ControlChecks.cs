// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_05_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПродДЛ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСИтКПр18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСИтКПр10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродОсвКПр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсП1Р9_18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсП1Р9_10 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтр[] КнПродДЛСтр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_0 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_91_1_003_04_05_05_01
    {
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер
    {
        Значение2,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПродДЛКнПродДЛСтр
    {
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер[] КодВидОпер { get; set; }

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
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public ФайлДокументКнигаПродДЛ КнигаПродДЛ { get; set; }
    }

}
