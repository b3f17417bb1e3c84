// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПокупКнПокСтрКодВидОпер
    {
        [XmlEnum("9")]
        Item9,
        [XmlEnum("8")]
        Item8,
        [XmlEnum("2")]
        Item2,
    }

}
