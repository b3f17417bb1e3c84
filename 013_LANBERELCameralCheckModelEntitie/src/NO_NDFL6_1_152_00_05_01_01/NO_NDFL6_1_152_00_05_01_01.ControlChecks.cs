// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class Р1Строки
    {
        [XmlAttribute]
        public double Р1Стр010 { get; set; }

        [XmlAttribute]
        public double Р1Стр020 { get; set; }

        [XmlAttribute]
        public double Р1Стр030 { get; set; }

        [XmlAttribute]
        public double Р1Стр040 { get; set; }

        [XmlAttribute]
        public double Р1Стр050 { get; set; }
    }

}
