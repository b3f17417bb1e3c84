// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_05_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
    }

    /// <summary>
    /// Holds the book totals as decimal attributes and the rows as КнПродСтр elements placed
    /// directly inside this element, with no wrapper. A missing total attribute leaves the property
    /// at 0, so code reading these values cannot tell an absent total from a zero one.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПрод
    {
        /// <summary>
        /// Decimal attributes are parsed with the invariant XML number format: "1500.25" reads as
        /// 1500.25m, while "1500,25" is rejected and stops deserialization of the whole document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродОсвВсКПр { get; set; }

        /// <summary>
        /// Each КнПродСтр element becomes one array item, in document order, so three rows give an
        /// array of length 3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public ФайлДокументКнигаПродКнПродСтр[] КнПродСтр { get; set; }
    }

    /// <summary>
    /// Its Документ property has no XML attribute, so by default it maps to a child element named
    /// Документ.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_NDS_9_1_003_03_05_05_01
    {
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// Only the XmlEnum texts matter for reading and writing, since the member names never appear
    /// in the XML. Renaming a member leaves the document unchanged, while changing a text changes
    /// what is accepted.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПродКнПродСтрКодВидОпер
    {
        // The format's two-digit operation codes; each member is named by the code's number, as the checks name them (Значение2 is code 02).
        [XmlEnum("01")] Значение1, [XmlEnum("02")] Значение2, [XmlEnum("03")] Значение3, [XmlEnum("04")] Значение4, [XmlEnum("05")] Значение5, [XmlEnum("06")] Значение6, [XmlEnum("07")] Значение7, [XmlEnum("08")] Значение8, [XmlEnum("09")] Значение9, [XmlEnum("10")] Значение10,
        [XmlEnum("11")] Значение11, [XmlEnum("12")] Значение12, [XmlEnum("13")] Значение13, [XmlEnum("14")] Значение14, [XmlEnum("15")] Значение15, [XmlEnum("16")] Значение16, [XmlEnum("17")] Значение17, [XmlEnum("18")] Значение18, [XmlEnum("19")] Значение19, [XmlEnum("20")] Значение20,
        [XmlEnum("21")] Значение21, [XmlEnum("22")] Значение22, [XmlEnum("23")] Значение23, [XmlEnum("24")] Значение24, [XmlEnum("25")] Значение25, [XmlEnum("26")] Значение26, [XmlEnum("27")] Значение27, [XmlEnum("28")] Значение28, [XmlEnum("29")] Значение29, [XmlEnum("30")] Значение30,
        [XmlEnum("31")] Значение31, [XmlEnum("32")] Значение32, [XmlEnum("33")] Значение33, [XmlEnum("34")] Значение34, [XmlEnum("35")] Значение35, [XmlEnum("36")] Значение36, [XmlEnum("37")] Значение37, [XmlEnum("38")] Значение38, [XmlEnum("39")] Значение39, [XmlEnum("40")] Значение40,
        [XmlEnum("41")] Значение41, [XmlEnum("42")] Значение42, [XmlEnum("43")] Значение43, [XmlEnum("44")] Значение44, [XmlEnum("45")] Значение45, [XmlEnum("46")] Значение46, [XmlEnum("47")] Значение47, [XmlEnum("48")] Значение48, [XmlEnum("49")] Значение49, [XmlEnum("50")] Значение50,
        [XmlEnum("51")] Значение51, [XmlEnum("52")] Значение52, [XmlEnum("53")] Значение53, [XmlEnum("54")] Значение54, [XmlEnum("55")] Значение55, [XmlEnum("56")] Значение56, [XmlEnum("57")] Значение57, [XmlEnum("58")] Значение58, [XmlEnum("59")] Значение59, [XmlEnum("60")] Значение60,
        [XmlEnum("61")] Значение61, [XmlEnum("62")] Значение62, [XmlEnum("63")] Значение63, [XmlEnum("64")] Значение64, [XmlEnum("65")] Значение65, [XmlEnum("66")] Значение66, [XmlEnum("67")] Значение67, [XmlEnum("68")] Значение68, [XmlEnum("69")] Значение69, [XmlEnum("70")] Значение70,
        [XmlEnum("71")] Значение71, [XmlEnum("72")] Значение72, [XmlEnum("73")] Значение73, [XmlEnum("74")] Значение74, [XmlEnum("75")] Значение75, [XmlEnum("76")] Значение76, [XmlEnum("77")] Значение77, [XmlEnum("78")] Значение78, [XmlEnum("79")] Значение79, [XmlEnum("80")] Значение80,
        [XmlEnum("81")] Значение81, [XmlEnum("82")] Значение82, [XmlEnum("83")] Значение83, [XmlEnum("84")] Значение84, [XmlEnum("85")] Значение85, [XmlEnum("86")] Значение86, [XmlEnum("87")] Значение87, [XmlEnum("88")] Значение88, [XmlEnum("89")] Значение89, [XmlEnum("90")] Значение90,
        [XmlEnum("91")] Значение91, [XmlEnum("92")] Значение92, [XmlEnum("93")] Значение93, [XmlEnum("94")] Значение94, [XmlEnum("95")] Значение95, [XmlEnum("96")] Значение96, [XmlEnum("97")] Значение97, [XmlEnum("98")] Значение98, [XmlEnum("99")] Значение99,
    }

    /// <summary>
    /// КодВидОпер is an array, so one row may carry several operation codes, each as its own
    /// КодВидОпер element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПродКнПродСтр
    {
        /// <summary>
        /// For example,
        /// &lt;КодВидОпер&gt;01&lt;/КодВидОпер&gt;&lt;КодВидОпер&gt;02&lt;/КодВидОпер&gt; reads as
        /// [Значение1, Значение2]. An unlisted text such as "1" fails the whole deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ФайлДокументКнигаПродКнПродСтрКодВидОпер[] КодВидОпер { get; set; }

        /// <summary>
        /// Row amounts default to 0 when their attribute is absent, so a sum over rows treats a
        /// missing amount as 0: rows with СумНДССФ18 "100.00" and with no such attribute give 100 +
        /// 0 = 100.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ10 { get; set; }

        /// <summary>
        /// СтоимПродСФ0 is read independently of the 18 and 10 amounts, and nothing here requires
        /// the three to add up to anything.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ0 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public ФайлДокументКнигаПрод КнигаПрод { get; set; }
    }

}
