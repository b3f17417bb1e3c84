// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_08_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Binds the outermost element only when it is named Файл; the book is reached as
    /// Файл.Документ.КнигаПокупДЛ.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        /// <summary>
        /// Left null when the Документ child is absent, so the path above needs a null check at
        /// each step.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// Binds КнигаПокупДЛ: its rows plus two attribute totals. The totals are stored as given and
    /// are never computed from the rows here.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛ
    {
        /// <summary>
        /// Each КнПокДЛСтр child, with no wrapper element, becomes one entry in file order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public ФайлДокументКнигаПокупДЛКнПокДЛСтр[] КнПокДЛСтр { get; set; }

        /// <summary>
        /// Read as XML decimal text with a dot separator; when the attribute is missing the value
        /// stays 0.
        /// </summary>
        [XmlAttribute]
        public decimal СумНДСИтКПк { get; set; }

        /// <summary>
        /// Parsed the same way: СумНДСИтП1Р8="0.00" and an absent attribute both read as 0.
        /// </summary>
        [XmlAttribute]
        public decimal СумНДСИтП1Р8 { get; set; }
    }

    /// <summary>
    /// One row: the repeated codes and the row's СумНДС. Any other content of the row is skipped.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументКнигаПокупДЛКнПокДЛСтр
    {
        /// <summary>
        /// All КодВидОпер children of the row land here, so a row may carry several codes and a
        /// check must scan them all.
        /// </summary>
        [XmlElement("КодВидОпер")]
        public ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер[] КодВидОпер { get; set; }

        /// <summary>
        /// Attribute value, 0 when missing.
        /// </summary>
        [XmlAttribute]
        public decimal СумНДС { get; set; }
    }

    /// <summary>
    /// Text must equal a listed code exactly; "2" without its leading zero fits no member, and
    /// deserialization throws.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер
    {
        // The format's two-digit operation codes; Item2 is code 02, as the checks name it.
        [XmlEnum("01")] Item01, [XmlEnum("02")] Item2, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04, [XmlEnum("05")] Item05, [XmlEnum("06")] Item06, [XmlEnum("07")] Item07, [XmlEnum("08")] Item08, [XmlEnum("09")] Item09, [XmlEnum("10")] Item10,
        /// <summary>
        /// Members count from 0 in order, so Item2 is 1 and Item11 on this line is 10. Building the
        /// name from the code text works for every code except 02, since Item02 does not exist.
        /// </summary>
        [XmlEnum("11")] Item11, [XmlEnum("12")] Item12, [XmlEnum("13")] Item13, [XmlEnum("14")] Item14, [XmlEnum("15")] Item15, [XmlEnum("16")] Item16, [XmlEnum("17")] Item17, [XmlEnum("18")] Item18, [XmlEnum("19")] Item19, [XmlEnum("20")] Item20,
        [XmlEnum("21")] Item21, [XmlEnum("22")] Item22, [XmlEnum("23")] Item23, [XmlEnum("24")] Item24, [XmlEnum("25")] Item25, [XmlEnum("26")] Item26, [XmlEnum("27")] Item27, [XmlEnum("28")] Item28, [XmlEnum("29")] Item29, [XmlEnum("30")] Item30,
        [XmlEnum("31")] Item31, [XmlEnum("32")] Item32, [XmlEnum("33")] Item33, [XmlEnum("34")] Item34, [XmlEnum("35")] Item35, [XmlEnum("36")] Item36, [XmlEnum("37")] Item37, [XmlEnum("38")] Item38, [XmlEnum("39")] Item39, [XmlEnum("40")] Item40,
        [XmlEnum("41")] Item41, [XmlEnum("42")] Item42, [XmlEnum("43")] Item43, [XmlEnum("44")] Item44, [XmlEnum("45")] Item45, [XmlEnum("46")] Item46, [XmlEnum("47")] Item47, [XmlEnum("48")] Item48, [XmlEnum("49")] Item49, [XmlEnum("50")] Item50,
        [XmlEnum("51")] Item51, [XmlEnum("52")] Item52, [XmlEnum("53")] Item53, [XmlEnum("54")] Item54, [XmlEnum("55")] Item55, [XmlEnum("56")] Item56, [XmlEnum("57")] Item57, [XmlEnum("58")] Item58, [XmlEnum("59")] Item59, [XmlEnum("60")] Item60,
        [XmlEnum("61")] Item61, [XmlEnum("62")] Item62, [XmlEnum("63")] Item63, [XmlEnum("64")] Item64, [XmlEnum("65")] Item65, [XmlEnum("66")] Item66, [XmlEnum("67")] Item67, [XmlEnum("68")] Item68, [XmlEnum("69")] Item69, [XmlEnum("70")] Item70,
        [XmlEnum("71")] Item71, [XmlEnum("72")] Item72, [XmlEnum("73")] Item73, [XmlEnum("74")] Item74, [XmlEnum("75")] Item75, [XmlEnum("76")] Item76, [XmlEnum("77")] Item77, [XmlEnum("78")] Item78, [XmlEnum("79")] Item79, [XmlEnum("80")] Item80,
        [XmlEnum("81")] Item81, [XmlEnum("82")] Item82, [XmlEnum("83")] Item83, [XmlEnum("84")] Item84, [XmlEnum("85")] Item85, [XmlEnum("86")] Item86, [XmlEnum("87")] Item87, [XmlEnum("88")] Item88, [XmlEnum("89")] Item89, [XmlEnum("90")] Item90,
        [XmlEnum("91")] Item91, [XmlEnum("92")] Item92, [XmlEnum("93")] Item93, [XmlEnum("94")] Item94, [XmlEnum("95")] Item95, [XmlEnum("96")] Item96, [XmlEnum("97")] Item97, [XmlEnum("98")] Item98, [XmlEnum("99")] Item99,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// No attribute marks this, so it binds a child element named КнигаПокупДЛ and stays null
        /// if that child is missing.
        /// </summary>
        public ФайлДокументКнигаПокупДЛ КнигаПокупДЛ { get; set; }
    }

}
