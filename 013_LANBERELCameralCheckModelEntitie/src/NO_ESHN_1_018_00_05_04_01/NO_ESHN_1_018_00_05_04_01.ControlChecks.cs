// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_04_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01
    {
        public NO_ESHN_1_018_00_05_04_01Раздел1 Раздел1 { get; set; }

        public NO_ESHN_1_018_00_05_04_01Раздел2 Раздел2 { get; set; }

        public NO_ESHN_1_018_00_05_04_01Раздел2_1 Раздел2_1 { get; set; }

        public NO_ESHN_1_018_00_05_04_01Раздел3 Раздел3 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class СтрокаРазд3
    {
        [XmlAttribute]
        public decimal Гр7 { get; set; }

        [XmlAttribute]
        public decimal Гр3 { get; set; }

        [XmlAttribute]
        public decimal Гр4 { get; set; }

        [XmlAttribute]
        public decimal Гр6 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел1
    {
        [XmlAttribute]
        public string Стр002 { get; set; }

        [XmlAttribute]
        public string Стр004 { get; set; }

        [XmlAttribute]
        public string Стр005 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2
    {
        [XmlAttribute]
        public string Стр010 { get; set; }

        [XmlAttribute]
        public string Стр020 { get; set; }

        [XmlAttribute]
        public string Стр030 { get; set; }

        [XmlAttribute]
        public string Стр040 { get; set; }

        [XmlAttribute]
        public string Стр045 { get; set; }

        [XmlAttribute]
        public string Стр050 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1
    {
        [XmlElement("Строки020_110")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1Строки020_110[] Строки020_110 { get; set; }

        [XmlElement("Строки140_230")]
        public NO_ESHN_1_018_00_05_04_01Раздел2_1Строки140_230[] Строки140_230 { get; set; }

        [XmlAttribute]
        public bool IsNotEmpty { get; set; }

        [XmlAttribute]
        public string Стр010 { get; set; }

        [XmlAttribute]
        public string Стр120 { get; set; }

        [XmlAttribute]
        public string Стр130 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел3
    {
        [XmlAttribute]
        public bool IsNotEmpty { get; set; }

        [XmlAttribute]
        public string СтрокиРаздела3 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1Строки020_110
    {
    }

    [XmlType(AnonymousType = true)]
    public class NO_ESHN_1_018_00_05_04_01Раздел2_1Строки140_230
    {
    }

}
