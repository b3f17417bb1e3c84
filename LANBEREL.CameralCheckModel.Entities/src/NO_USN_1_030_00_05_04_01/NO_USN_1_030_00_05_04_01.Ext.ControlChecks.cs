// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01
{
    using System.Xml.Serialization;

    public partial class NO_USN_1_030_00_05_04_01
    {
        /// <summary>
        /// These three section properties carry no XmlElement attribute, so XmlSerializer binds
        /// each one to a child element of the root named after the property, such as Раздел1_1. An
        /// absent element leaves the property null.
        /// </summary>
        public NO_USN_1_030_00_05_04_01Раздел1_1 Раздел1_1 { get; set; }

        public NO_USN_1_030_00_05_04_01Раздел1_2 Раздел1_2 { get; set; }

        public NO_USN_1_030_00_05_04_01Раздел3 Раздел3 { get; set; }
    }

    public partial class Раздел2_1
    {
        /// <summary>
        /// Further lines of section 2.1, held as attribute text next to the computed lines Стр113,
        /// Стр133 and Стр143, which read the view's source element. An XmlAttribute without a name
        /// uses the property name.
        /// </summary>
        [XmlAttribute]
        public string Стр102 { get; set; }

        [XmlAttribute]
        public string Стр110 { get; set; }

        [XmlAttribute]
        public string Стр111 { get; set; }

        [XmlAttribute]
        public string Стр112 { get; set; }

        [XmlAttribute]
        public string Стр120 { get; set; }

        [XmlAttribute]
        public string Стр130 { get; set; }

        [XmlAttribute]
        public string Стр140 { get; set; }

        [XmlAttribute]
        public string Стр131 { get; set; }

        [XmlAttribute]
        public string Стр141 { get; set; }

        [XmlAttribute]
        public string Стр132 { get; set; }

        [XmlAttribute]
        public string Стр142 { get; set; }
    }

    public partial class Раздел2_2
    {
        /// <summary>
        /// Further lines of section 2.2, held as text in the same way as those of section 2.1.
        /// </summary>
        [XmlAttribute]
        public string Стр270 { get; set; }

        [XmlAttribute]
        public string Стр210 { get; set; }

        [XmlAttribute]
        public string Стр220 { get; set; }

        [XmlAttribute]
        public string Стр271 { get; set; }

        [XmlAttribute]
        public string Стр272 { get; set; }

        [XmlAttribute]
        public string Стр240 { get; set; }

        [XmlAttribute]
        public string Стр241 { get; set; }

        [XmlAttribute]
        public string Стр211 { get; set; }

        [XmlAttribute]
        public string Стр221 { get; set; }

        [XmlAttribute]
        public string Стр242 { get; set; }

        [XmlAttribute]
        public string Стр212 { get; set; }

        [XmlAttribute]
        public string Стр222 { get; set; }

        [XmlAttribute]
        public string Стр243 { get; set; }

        [XmlAttribute]
        public string Стр250 { get; set; }

        [XmlAttribute]
        public string Стр251 { get; set; }

        [XmlAttribute]
        public string Стр252 { get; set; }

        [XmlAttribute]
        public string Стр253 { get; set; }

        /// <summary>
        /// Стр260 to Стр263 are the only lines here typed double. When bound by XmlSerializer they
        /// parse from invariant-format numbers such as 1.5 instead of staying text, and they keep 0
        /// when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public double Стр260 { get; set; }

        [XmlAttribute]
        public double Стр261 { get; set; }

        [XmlAttribute]
        public double Стр262 { get; set; }

        [XmlAttribute]
        public double Стр263 { get; set; }
    }

}
