// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_VODANAL_1_073_00_05_01_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [XmlElement("Разделы1")]
        public ФайлРазделы1[] Разделы1 { get; set; }

        [XmlElement("Разделы21")]
        public ФайлРазделы21[] Разделы21 { get; set; }

        [XmlElement("Разделы22")]
        public ФайлРазделы22[] Разделы22 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлРазделы1
    {
        [XmlAttribute]
        public string Строка010 { get; set; }

        [XmlAttribute]
        public string Строка020 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлРазделы21
    {
        [XmlAttribute]
        public string Строка010 { get; set; }

        [XmlAttribute]
        public string Строка020 { get; set; }

        [XmlAttribute]
        public string Строка050 { get; set; }

        [XmlAttribute]
        public int Строка060 { get; set; }

        [XmlAttribute]
        public decimal Строка070 { get; set; }

        [XmlAttribute]
        public decimal Строка100 { get; set; }

        [XmlAttribute]
        public int Строка080 { get; set; }

        [XmlAttribute]
        public decimal Строка101 { get; set; }

        [XmlAttribute]
        public decimal Строка102 { get; set; }

        [XmlAttribute]
        public decimal Строка140 { get; set; }

        [XmlAttribute]
        public decimal Строка150 { get; set; }

        [XmlAttribute]
        public decimal Строка160 { get; set; }

        [XmlAttribute]
        public string Строка110 { get; set; }

        [XmlAttribute]
        public string Строка120 { get; set; }

        [XmlAttribute]
        public decimal Строка130 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлРазделы22
    {
        [XmlAttribute]
        public string Строка010 { get; set; }

        [XmlAttribute]
        public string Строка020 { get; set; }

        [XmlAttribute]
        public int Строка060 { get; set; }

        [XmlAttribute]
        public int Строка080 { get; set; }

        [XmlAttribute]
        public decimal Строка090 { get; set; }

        [XmlAttribute]
        public decimal Строка100 { get; set; }

        [XmlAttribute]
        public decimal Строка070 { get; set; }

        [XmlAttribute]
        public string Строка110 { get; set; }

        [XmlAttribute]
        public decimal Строка130 { get; set; }

        [XmlAttribute]
        public string Строка120 { get; set; }
    }

}
