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
        public decimal Строка250 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class Раздел2
    {
        [XmlAttribute]
        public string Строка190 { get; set; }

        [XmlAttribute]
        public decimal Строка200 { get; set; }

        [XmlAttribute]
        public string Строка210 { get; set; }

        [XmlAttribute]
        public decimal Строка220 { get; set; }

        [XmlAttribute]
        public string Строка230 { get; set; }

        [XmlAttribute]
        public decimal Строка240 { get; set; }

        [XmlAttribute]
        public decimal Строка170 { get; set; }

        [XmlAttribute]
        public decimal Строка070 { get; set; }

        [XmlAttribute]
        public decimal Строка120 { get; set; }

        [XmlAttribute]
        public decimal Строка130 { get; set; }

        [XmlAttribute]
        public decimal Строка140 { get; set; }

        [XmlAttribute]
        public decimal Строка150 { get; set; }

        [XmlAttribute]
        public decimal Строка180 { get; set; }

        [XmlAttribute]
        public decimal Строка110 { get; set; }

        [XmlAttribute]
        public decimal Строка160 { get; set; }

        [XmlAttribute]
        public decimal Строка250 { get; set; }
    }

}
