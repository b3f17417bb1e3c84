// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_TRAND_1_054_00_05_03_02
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class Раздел1Разделы2
    {
        [XmlAttribute]
        public string Строка250 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class Раздел2
    {
        [XmlAttribute]
        public string Строка190 { get; set; }

        [XmlAttribute]
        public string Строка200 { get; set; }

        [XmlAttribute]
        public string Строка210 { get; set; }

        [XmlAttribute]
        public string Строка220 { get; set; }

        [XmlAttribute]
        public string Строка230 { get; set; }

        [XmlAttribute]
        public string Строка240 { get; set; }

        [XmlAttribute]
        public string Строка170 { get; set; }

        [XmlAttribute]
        public string Строка070 { get; set; }

        [XmlAttribute]
        public string Строка120 { get; set; }

        [XmlAttribute]
        public string Строка130 { get; set; }

        [XmlAttribute]
        public string Строка140 { get; set; }

        [XmlAttribute]
        public string Строка150 { get; set; }

        [XmlAttribute]
        public string Строка180 { get; set; }

        [XmlAttribute]
        public string Строка110 { get; set; }

        [XmlAttribute]
        public string Строка160 { get; set; }

        [XmlAttribute]
        public string Строка250 { get; set; }
    }

}
