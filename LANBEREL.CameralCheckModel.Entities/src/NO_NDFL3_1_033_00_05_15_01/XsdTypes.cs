// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
    /// <summary>
    /// The class is not partial and has no members. An element read into it keeps none of its
    /// content, and the instance only shows that the element was there.
    /// </summary>
    public class ИстЮЛ
    {
    }

    public partial class СвСумРасчПр3
    {
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч
    {
    }

    /// <summary>
    /// Only these three contract kinds are accepted. Any other text in the file makes Deserialize
    /// throw InvalidOperationException rather than yield a default.
    /// </summary>
    public enum ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        /// <summary>
        /// Implicit values follow declaration order: Item1 is 0, Item2 is 1 and Item3 is 2, each
        /// one below its code.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192
    {
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192
    {
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч
    {
    }

    /// <summary>
    /// Codes run in order with implicit values, so no member has value 9. A direct cast such as
    /// (ФайлДокументНДФЛ3ДохОперЦБВидОпер)9 gives an unnamed value rather than Item9, so use the
    /// code minus one or parse the text.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДохОперЦБВидОпер
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        /// <summary>
        /// Nothing is declared past "9", so a tenth code would fail to read.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
    }

    /// <summary>
    /// Code "0" comes first, so each member's value equals its code: (int)Item2 is 2, and a cast
    /// from the code number works here, unlike for ВидОпер.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }

    /// <summary>
    /// This is a separate type from ФайлДокументНДФЛ3ДохОперЦБВидОпер, so moving a value between
    /// them needs a cast. Both types list "1" to "9" in order with implicit values, so the cast
    /// keeps the code: ВидОпер Item5, value 4, becomes ВидОперУбыт Item5.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДохОперЦБУчетУбытВидОперУбыт
    {
        // Operation codes, as ВидОпер carries them.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        /// <summary>
        /// Member names match those of ВидОпер too, so Enum.Parse with a ВидОпер member's name also
        /// lands on the same code in this type.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
    }

    /// <summary>
    /// Unlike the other enums here, these members carry explicit values equal to their codes, so
    /// "07" deserializes to Item07 and (int) gives 7. Only the two-digit form is accepted: the text
    /// "7" matches no member and makes deserialization throw.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох
    {
        // Two-digit income type codes carried as they are; the check reads the code as the number.
        [System.Xml.Serialization.XmlEnumAttribute("01")] Item01 = 1, [System.Xml.Serialization.XmlEnumAttribute("02")] Item02 = 2, [System.Xml.Serialization.XmlEnumAttribute("03")] Item03 = 3, [System.Xml.Serialization.XmlEnumAttribute("04")] Item04 = 4, [System.Xml.Serialization.XmlEnumAttribute("05")] Item05 = 5,
        [System.Xml.Serialization.XmlEnumAttribute("06")] Item06 = 6, [System.Xml.Serialization.XmlEnumAttribute("07")] Item07 = 7, [System.Xml.Serialization.XmlEnumAttribute("08")] Item08 = 8, [System.Xml.Serialization.XmlEnumAttribute("09")] Item09 = 9, [System.Xml.Serialization.XmlEnumAttribute("10")] Item10 = 10,
        /// <summary>
        /// Each member's text and value agree, for example Item15 reads from "15" and equals 15, so
        /// a range test on the number maps straight onto the codes.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("11")] Item11 = 11, [System.Xml.Serialization.XmlEnumAttribute("12")] Item12 = 12, [System.Xml.Serialization.XmlEnumAttribute("13")] Item13 = 13, [System.Xml.Serialization.XmlEnumAttribute("14")] Item14 = 14, [System.Xml.Serialization.XmlEnumAttribute("15")] Item15 = 15,
        [System.Xml.Serialization.XmlEnumAttribute("16")] Item16 = 16, [System.Xml.Serialization.XmlEnumAttribute("17")] Item17 = 17, [System.Xml.Serialization.XmlEnumAttribute("18")] Item18 = 18, [System.Xml.Serialization.XmlEnumAttribute("19")] Item19 = 19, [System.Xml.Serialization.XmlEnumAttribute("20")] Item20 = 20,
        [System.Xml.Serialization.XmlEnumAttribute("21")] Item21 = 21, [System.Xml.Serialization.XmlEnumAttribute("22")] Item22 = 22, [System.Xml.Serialization.XmlEnumAttribute("23")] Item23 = 23, [System.Xml.Serialization.XmlEnumAttribute("24")] Item24 = 24, [System.Xml.Serialization.XmlEnumAttribute("25")] Item25 = 25,
        [System.Xml.Serialization.XmlEnumAttribute("26")] Item26 = 26, [System.Xml.Serialization.XmlEnumAttribute("27")] Item27 = 27, [System.Xml.Serialization.XmlEnumAttribute("28")] Item28 = 28, [System.Xml.Serialization.XmlEnumAttribute("29")] Item29 = 29, [System.Xml.Serialization.XmlEnumAttribute("30")] Item30 = 30,
        [System.Xml.Serialization.XmlEnumAttribute("31")] Item31 = 31, [System.Xml.Serialization.XmlEnumAttribute("32")] Item32 = 32, [System.Xml.Serialization.XmlEnumAttribute("33")] Item33 = 33, [System.Xml.Serialization.XmlEnumAttribute("34")] Item34 = 34, [System.Xml.Serialization.XmlEnumAttribute("35")] Item35 = 35,
        [System.Xml.Serialization.XmlEnumAttribute("36")] Item36 = 36, [System.Xml.Serialization.XmlEnumAttribute("37")] Item37 = 37, [System.Xml.Serialization.XmlEnumAttribute("38")] Item38 = 38, [System.Xml.Serialization.XmlEnumAttribute("39")] Item39 = 39, [System.Xml.Serialization.XmlEnumAttribute("40")] Item40 = 40,
        [System.Xml.Serialization.XmlEnumAttribute("41")] Item41 = 41, [System.Xml.Serialization.XmlEnumAttribute("42")] Item42 = 42, [System.Xml.Serialization.XmlEnumAttribute("43")] Item43 = 43, [System.Xml.Serialization.XmlEnumAttribute("44")] Item44 = 44, [System.Xml.Serialization.XmlEnumAttribute("45")] Item45 = 45,
        [System.Xml.Serialization.XmlEnumAttribute("46")] Item46 = 46, [System.Xml.Serialization.XmlEnumAttribute("47")] Item47 = 47, [System.Xml.Serialization.XmlEnumAttribute("48")] Item48 = 48, [System.Xml.Serialization.XmlEnumAttribute("49")] Item49 = 49, [System.Xml.Serialization.XmlEnumAttribute("50")] Item50 = 50,
        [System.Xml.Serialization.XmlEnumAttribute("51")] Item51 = 51, [System.Xml.Serialization.XmlEnumAttribute("52")] Item52 = 52, [System.Xml.Serialization.XmlEnumAttribute("53")] Item53 = 53, [System.Xml.Serialization.XmlEnumAttribute("54")] Item54 = 54, [System.Xml.Serialization.XmlEnumAttribute("55")] Item55 = 55,
        [System.Xml.Serialization.XmlEnumAttribute("56")] Item56 = 56, [System.Xml.Serialization.XmlEnumAttribute("57")] Item57 = 57, [System.Xml.Serialization.XmlEnumAttribute("58")] Item58 = 58, [System.Xml.Serialization.XmlEnumAttribute("59")] Item59 = 59, [System.Xml.Serialization.XmlEnumAttribute("60")] Item60 = 60,
        [System.Xml.Serialization.XmlEnumAttribute("61")] Item61 = 61, [System.Xml.Serialization.XmlEnumAttribute("62")] Item62 = 62, [System.Xml.Serialization.XmlEnumAttribute("63")] Item63 = 63, [System.Xml.Serialization.XmlEnumAttribute("64")] Item64 = 64, [System.Xml.Serialization.XmlEnumAttribute("65")] Item65 = 65,
        [System.Xml.Serialization.XmlEnumAttribute("66")] Item66 = 66, [System.Xml.Serialization.XmlEnumAttribute("67")] Item67 = 67, [System.Xml.Serialization.XmlEnumAttribute("68")] Item68 = 68, [System.Xml.Serialization.XmlEnumAttribute("69")] Item69 = 69, [System.Xml.Serialization.XmlEnumAttribute("70")] Item70 = 70,
        [System.Xml.Serialization.XmlEnumAttribute("71")] Item71 = 71, [System.Xml.Serialization.XmlEnumAttribute("72")] Item72 = 72, [System.Xml.Serialization.XmlEnumAttribute("73")] Item73 = 73, [System.Xml.Serialization.XmlEnumAttribute("74")] Item74 = 74, [System.Xml.Serialization.XmlEnumAttribute("75")] Item75 = 75,
        [System.Xml.Serialization.XmlEnumAttribute("76")] Item76 = 76, [System.Xml.Serialization.XmlEnumAttribute("77")] Item77 = 77, [System.Xml.Serialization.XmlEnumAttribute("78")] Item78 = 78, [System.Xml.Serialization.XmlEnumAttribute("79")] Item79 = 79, [System.Xml.Serialization.XmlEnumAttribute("80")] Item80 = 80,
        [System.Xml.Serialization.XmlEnumAttribute("81")] Item81 = 81, [System.Xml.Serialization.XmlEnumAttribute("82")] Item82 = 82, [System.Xml.Serialization.XmlEnumAttribute("83")] Item83 = 83, [System.Xml.Serialization.XmlEnumAttribute("84")] Item84 = 84, [System.Xml.Serialization.XmlEnumAttribute("85")] Item85 = 85,
        [System.Xml.Serialization.XmlEnumAttribute("86")] Item86 = 86, [System.Xml.Serialization.XmlEnumAttribute("87")] Item87 = 87, [System.Xml.Serialization.XmlEnumAttribute("88")] Item88 = 88, [System.Xml.Serialization.XmlEnumAttribute("89")] Item89 = 89, [System.Xml.Serialization.XmlEnumAttribute("90")] Item90 = 90,
        [System.Xml.Serialization.XmlEnumAttribute("91")] Item91 = 91, [System.Xml.Serialization.XmlEnumAttribute("92")] Item92 = 92, [System.Xml.Serialization.XmlEnumAttribute("93")] Item93 = 93, [System.Xml.Serialization.XmlEnumAttribute("94")] Item94 = 94, [System.Xml.Serialization.XmlEnumAttribute("95")] Item95 = 95,
        /// <summary>
        /// The list stops at "99", and no member has value 0. A field of this type that was never
        /// set holds 0, which names no member: ToString gives "0", and serializing it throws
        /// InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("96")] Item96 = 96, [System.Xml.Serialization.XmlEnumAttribute("97")] Item97 = 97, [System.Xml.Serialization.XmlEnumAttribute("98")] Item98 = 98, [System.Xml.Serialization.XmlEnumAttribute("99")] Item99 = 99,
    }

    /// <summary>
    /// Implicit values run 0 to 2, so Item3 is 2.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    /// <summary>
    /// The texts "1" to "4" map to values 0 to 3. An unset field reads as Item1, which cannot be
    /// told apart from a file that carried "1".
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        /// <summary>
        /// Only the single-digit texts are accepted, so leading zeros fail to read.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
    }

    /// <summary>
    /// Listed in code order, the implicit values run 0 to 7, with Item4 at 3. In the
    /// NO_NDFL3_1_033_00_05_13_01 namesake, "4" comes last with value 7, so match values by name
    /// when moving between the two.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят
    {
        // As in the format version 5.13.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        /// <summary>
        /// Item8 ends the list at value 7, so codes past "8" fail to read.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
    }
}
