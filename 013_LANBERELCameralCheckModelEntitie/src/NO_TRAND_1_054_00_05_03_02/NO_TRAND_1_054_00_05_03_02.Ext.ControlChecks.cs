// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_TRAND_1_054_00_05_03_02
{
    using System.Xml.Serialization;

    public partial class Раздел1
    {
        [XmlElement("Разделы2")]
        public Раздел1Разделы2[] Разделы2 { get; set; }

        [XmlAttribute]
        public decimal Строка023 { get; set; }

        [XmlAttribute]
        public decimal Строка025 { get; set; }

        [XmlAttribute]
        public decimal Строка027 { get; set; }

        [XmlAttribute]
        public decimal Строка030_040 { get; set; }
    }

}
