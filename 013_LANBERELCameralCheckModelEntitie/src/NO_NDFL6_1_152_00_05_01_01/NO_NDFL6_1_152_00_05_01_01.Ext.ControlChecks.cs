// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    using System.Xml.Serialization;

    public partial class Раздел1
    {
        [XmlElement("Р1Строки")]
        public string[] Р1Строки { get; set; }

        [XmlAttribute]
        public string Р1Стр060 { get; set; }
    }

}
