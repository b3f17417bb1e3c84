// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public enum ВидИмущ
    {
        [XmlEnum("01")]
        Item01,
        [XmlEnum("03")]
        Item03,
        [XmlEnum("05")]
        Item05,
        [XmlEnum("08")]
        Item08,
        [XmlEnum("10")]
        Item10,
        [XmlEnum("04")]
        Item04,
        [XmlEnum("02")]
        Item02,
        [XmlEnum("06")]
        Item06,
    }

}
