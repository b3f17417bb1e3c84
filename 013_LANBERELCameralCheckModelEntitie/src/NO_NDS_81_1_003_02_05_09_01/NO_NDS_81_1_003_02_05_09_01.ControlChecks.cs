// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_09_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛ
    {
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public ФайлДокументКнигаПокупДЛКнПокДЛСтр[] КнПокДЛСтр { get; set; }

        [XmlAttribute]
        public decimal СумНДСИтКПк { get; set; }

        [XmlAttribute]
        public decimal СумНДСИтП1Р8 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛКнПокДЛСтр
    {
        [XmlElement("КодВидОпер")]
        public ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер[] КодВидОпер { get; set; }

        [XmlAttribute]
        public decimal СумНДС { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер
    {
        [XmlEnum("9")]
        Item9,
        [XmlEnum("8")]
        Item8,
        [XmlEnum("2")]
        Item2,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументКнигаПокупДЛ КнигаПокупДЛ { get; set; }
    }

}
