// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_03_03
{
    using System.Xml.Serialization;

    /// <summary>
    /// Codes of the insured-person category. XmlEnum maps each text code in the file to a member,
    /// and any text not listed here makes XmlSerializer throw while reading. The members are not in
    /// numeric order, so a member's integer value is its position, not its code: (int)Item23 is 1
    /// and (int)Item1 is 0. Compare members or their XmlEnum text, never the cast number.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументРасчетСВПерсСвСтрахЛицСвВыплСВОПССвВыплМККодКатЛиц
    {
        /// <summary>
        /// Written to and read from the file as "1". The member name follows the code, but its
        /// position sets the numeric value.
        /// </summary>
        [XmlEnum("1")]
        Item1,
        [XmlEnum("23")]
        Item23,
        [XmlEnum("12")]
        Item12,
        [XmlEnum("2")]
        Item2,
        [XmlEnum("24")]
        Item24,
        [XmlEnum("13")]
        Item13,
        [XmlEnum("5")]
        Item5,
        [XmlEnum("27")]
        Item27,
        [XmlEnum("16")]
        Item16,
        [XmlEnum("4")]
        Item4,
        [XmlEnum("26")]
        Item26,
        [XmlEnum("15")]
        Item15,
        [XmlEnum("3")]
        Item3,
        [XmlEnum("25")]
        Item25,
        [XmlEnum("14")]
        Item14,
        [XmlEnum("6")]
        Item6,
        [XmlEnum("28")]
        Item28,
        [XmlEnum("17")]
        Item17,
        [XmlEnum("7")]
        Item7,
        [XmlEnum("29")]
        Item29,
        [XmlEnum("18")]
        Item18,
        [XmlEnum("8")]
        Item8,
        [XmlEnum("30")]
        Item30,
        [XmlEnum("19")]
        Item19,
        [XmlEnum("9")]
        Item9,
        [XmlEnum("31")]
        Item31,
        [XmlEnum("20")]
        Item20,
        [XmlEnum("10")]
        Item10,
        [XmlEnum("32")]
        Item32,
        [XmlEnum("21")]
        Item21,
        [XmlEnum("11")]
        Item11,
        [XmlEnum("22")]
        Item22,
        [XmlEnum("33")]
        Item33,
        [XmlEnum("34")]
        Item34,
        [XmlEnum("36")]
        Item36,
        [XmlEnum("35")]
        Item35,
        [XmlEnum("37")]
        Item37,
        [XmlEnum("39")]
        Item39,
    }

    /// <summary>
    /// Insured-person codes are read the same way. XmlEnum gives the text and declaration order
    /// gives the integer value, so (int)Item8 is 3 and (int)Item12 is 11. Unlisted text fails
    /// deserialization.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументРасчетСВПерсСвСтрахЛицСвВыплСВОПСВыплСВДопМТКодСтрахЛиц
    {
        [XmlEnum("1")]
        Item1,
        [XmlEnum("2")]
        Item2,
        [XmlEnum("3")]
        Item3,
        [XmlEnum("8")]
        Item8,
        [XmlEnum("4")]
        Item4,
        [XmlEnum("9")]
        Item9,
        [XmlEnum("5")]
        Item5,
        [XmlEnum("10")]
        Item10,
        [XmlEnum("6")]
        Item6,
        [XmlEnum("11")]
        Item11,
        [XmlEnum("7")]
        Item7,
        [XmlEnum("12")]
        Item12,
    }

}
