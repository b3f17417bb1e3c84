// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_05_02
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛ
    {
        [XmlAttribute]
        public string СумНДСИтКПк { get; set; }

        [XmlAttribute]
        public string СумНДСИтП1Р8 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public ФайлДокументКнигаПокупДЛКнПокДЛСтр[] КнПокДЛСтр { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_81_1_003_02_05_05_02
    {
        public NO_NDS_81_1_003_02_05_05_02Документ Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер
    {
        [XmlAttribute]
        public string Значение9 { get; set; }

        [XmlAttribute]
        public string Значение8 { get; set; }

        [XmlAttribute]
        public string Значение2 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_NDS_81_1_003_02_05_05_02Документ
    {
        [XmlAttribute]
        public string КнигаПокупДЛ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛКнПокДЛСтр
    {
        [XmlAttribute]
        public string КодВидОпер { get; set; }

        [XmlAttribute]
        public string СумНДС { get; set; }
    }

}
