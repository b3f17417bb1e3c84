// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Section 1.1 line values, read from the Раздел1_1 element. AnonymousType keeps the class out
    /// of the schema's named types. Each XmlAttribute without a name takes its property name, so
    /// Стр020 binds to the attribute Стр020.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_USN_1_030_00_05_04_01Раздел1_1
    {
        [XmlAttribute]
        public string Стр020 { get; set; }

        [XmlAttribute]
        public string Стр040 { get; set; }

        [XmlAttribute]
        public string Стр050 { get; set; }

        [XmlAttribute]
        public string Стр070 { get; set; }

        [XmlAttribute]
        public string Стр080 { get; set; }

        [XmlAttribute]
        public string Стр100 { get; set; }

        [XmlAttribute]
        public string Стр110 { get; set; }
    }

    /// <summary>
    /// Section 1.2 lines, bound the same way. It also carries Стр120, which section 1.1 lacks.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_USN_1_030_00_05_04_01Раздел1_2
    {
        [XmlAttribute]
        public string Стр020 { get; set; }

        [XmlAttribute]
        public string Стр040 { get; set; }

        [XmlAttribute]
        public string Стр050 { get; set; }

        [XmlAttribute]
        public string Стр070 { get; set; }

        [XmlAttribute]
        public string Стр080 { get; set; }

        [XmlAttribute]
        public string Стр100 { get; set; }

        [XmlAttribute]
        public string Стр110 { get; set; }

        [XmlAttribute]
        public string Стр120 { get; set; }
    }

    /// <summary>
    /// Section 3 totals, kept as raw attribute text like every value in these classes. Nothing is
    /// parsed or range-checked during deserialization, and an absent total stays null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_USN_1_030_00_05_04_01Раздел3
    {
        [XmlAttribute]
        public string Итого7 { get; set; }

        [XmlAttribute]
        public string Итого3 { get; set; }

        [XmlAttribute]
        public string Итого4 { get; set; }

        [XmlAttribute]
        public string Итого6 { get; set; }
    }

}
