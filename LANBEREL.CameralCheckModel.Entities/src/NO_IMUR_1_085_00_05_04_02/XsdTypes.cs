// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    /// <summary>
    /// XmlEnum maps document text to members, so "5.04" reads as Item504. When a value is typed
    /// with this enum, XmlSerializer rejects any other text with an exception instead of loading a
    /// default, so a file of another format version fails to deserialize.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.04")] Item504,
    }

    /// <summary>
    /// With a single member, a value typed with this enum accepts only the one listed code. Any
    /// other text makes deserialization throw rather than read the document as this form.
    /// </summary>
    public enum ФайлДокументКНД
    {
        // The form code of the advance payment calculation.
        [System.Xml.Serialization.XmlEnumAttribute("1152028")] Item1152028,
    }

    /// <summary>
    /// Without XmlEnum attributes, XmlSerializer uses member names as the XML text, so a value
    /// ИнНал_2 in the document maps to ИнНал_2. Underlying numbers follow declaration order from 0:
    /// Item1Кв is 0, ИнНал_1 is 1, and so on to ИнНал_3 as 5. Reordering members changes the stored
    /// integers but not the text read.
    /// </summary>
    public enum ФайлДокументПериод
    {
        Item1Кв,
        ИнНал_1,
        Item2Кв,
        ИнНал_2,
        Item3Кв,
        ИнНал_3,
    }

    /// <summary>
    /// Five accepted codes. Any other text makes deserialization of a value typed with this enum
    /// throw.
    /// </summary>
    public enum ФайлДокументПоМесту
    {
        // Codes of the place of filing for the property tax.
        [System.Xml.Serialization.XmlEnumAttribute("213")] Item213,
        /// <summary>
        /// The text "214" reads as Item214; the member name itself never appears in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("214")] Item214,
        [System.Xml.Serialization.XmlEnumAttribute("221")] Item221,
        [System.Xml.Serialization.XmlEnumAttribute("245")] Item245,
        [System.Xml.Serialization.XmlEnumAttribute("281")] Item281,
    }

    /// <summary>
    /// No members, so deserializing an element into this class yields an empty instance, with its
    /// attributes and children skipped as unknown nodes. The object only shows whether the element
    /// was present.
    /// </summary>
    public class ФайлДокументПодписант
    {
    }

    /// <summary>
    /// Also empty: reading an element into it keeps no values, only the fact that the element was
    /// there.
    /// </summary>
    public class ФайлДокументСвНП
    {
    }

    /// <summary>
    /// Empty as well; an element read into it gives an instance with no values.
    /// </summary>
    public class ФайлДокументСвНПНПЮЛСвРеоргЮЛ
    {
    }

    public partial class ФайлДокументСумНалПУРасОб
    {
    }

    /// <summary>
    /// Integer values do not equal the codes, because members start at 0: Item01 is 0 and Item07 is
    /// 6. Code that needs the numeric code must take it from the XML text, not from a cast. Text
    /// without its leading zero, such as "7", matches no member and makes deserialization throw.
    /// </summary>
    public enum ФайлДокументСумНалПУРасОбВидИмущ1
    {
        // Two-digit property type codes, carried as they are.
        [System.Xml.Serialization.XmlEnumAttribute("01")] Item01, [System.Xml.Serialization.XmlEnumAttribute("02")] Item02, [System.Xml.Serialization.XmlEnumAttribute("03")] Item03, [System.Xml.Serialization.XmlEnumAttribute("04")] Item04, [System.Xml.Serialization.XmlEnumAttribute("05")] Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")] Item06, [System.Xml.Serialization.XmlEnumAttribute("07")] Item07, [System.Xml.Serialization.XmlEnumAttribute("08")] Item08, [System.Xml.Serialization.XmlEnumAttribute("09")] Item09, [System.Xml.Serialization.XmlEnumAttribute("10")] Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")] Item11, [System.Xml.Serialization.XmlEnumAttribute("12")] Item12, [System.Xml.Serialization.XmlEnumAttribute("13")] Item13, [System.Xml.Serialization.XmlEnumAttribute("14")] Item14, [System.Xml.Serialization.XmlEnumAttribute("15")] Item15,
        [System.Xml.Serialization.XmlEnumAttribute("16")] Item16, [System.Xml.Serialization.XmlEnumAttribute("17")] Item17, [System.Xml.Serialization.XmlEnumAttribute("18")] Item18, [System.Xml.Serialization.XmlEnumAttribute("19")] Item19, [System.Xml.Serialization.XmlEnumAttribute("20")] Item20,
        [System.Xml.Serialization.XmlEnumAttribute("21")] Item21, [System.Xml.Serialization.XmlEnumAttribute("22")] Item22, [System.Xml.Serialization.XmlEnumAttribute("23")] Item23, [System.Xml.Serialization.XmlEnumAttribute("24")] Item24, [System.Xml.Serialization.XmlEnumAttribute("25")] Item25,
        [System.Xml.Serialization.XmlEnumAttribute("26")] Item26, [System.Xml.Serialization.XmlEnumAttribute("27")] Item27, [System.Xml.Serialization.XmlEnumAttribute("28")] Item28, [System.Xml.Serialization.XmlEnumAttribute("29")] Item29, [System.Xml.Serialization.XmlEnumAttribute("30")] Item30,
        [System.Xml.Serialization.XmlEnumAttribute("31")] Item31, [System.Xml.Serialization.XmlEnumAttribute("32")] Item32, [System.Xml.Serialization.XmlEnumAttribute("33")] Item33, [System.Xml.Serialization.XmlEnumAttribute("34")] Item34, [System.Xml.Serialization.XmlEnumAttribute("35")] Item35,
        [System.Xml.Serialization.XmlEnumAttribute("36")] Item36, [System.Xml.Serialization.XmlEnumAttribute("37")] Item37, [System.Xml.Serialization.XmlEnumAttribute("38")] Item38, [System.Xml.Serialization.XmlEnumAttribute("39")] Item39, [System.Xml.Serialization.XmlEnumAttribute("40")] Item40,
        [System.Xml.Serialization.XmlEnumAttribute("41")] Item41, [System.Xml.Serialization.XmlEnumAttribute("42")] Item42, [System.Xml.Serialization.XmlEnumAttribute("43")] Item43, [System.Xml.Serialization.XmlEnumAttribute("44")] Item44, [System.Xml.Serialization.XmlEnumAttribute("45")] Item45,
        [System.Xml.Serialization.XmlEnumAttribute("46")] Item46, [System.Xml.Serialization.XmlEnumAttribute("47")] Item47, [System.Xml.Serialization.XmlEnumAttribute("48")] Item48, [System.Xml.Serialization.XmlEnumAttribute("49")] Item49, [System.Xml.Serialization.XmlEnumAttribute("50")] Item50,
        [System.Xml.Serialization.XmlEnumAttribute("51")] Item51, [System.Xml.Serialization.XmlEnumAttribute("52")] Item52, [System.Xml.Serialization.XmlEnumAttribute("53")] Item53, [System.Xml.Serialization.XmlEnumAttribute("54")] Item54, [System.Xml.Serialization.XmlEnumAttribute("55")] Item55,
        [System.Xml.Serialization.XmlEnumAttribute("56")] Item56, [System.Xml.Serialization.XmlEnumAttribute("57")] Item57, [System.Xml.Serialization.XmlEnumAttribute("58")] Item58, [System.Xml.Serialization.XmlEnumAttribute("59")] Item59, [System.Xml.Serialization.XmlEnumAttribute("60")] Item60,
        [System.Xml.Serialization.XmlEnumAttribute("61")] Item61, [System.Xml.Serialization.XmlEnumAttribute("62")] Item62, [System.Xml.Serialization.XmlEnumAttribute("63")] Item63, [System.Xml.Serialization.XmlEnumAttribute("64")] Item64, [System.Xml.Serialization.XmlEnumAttribute("65")] Item65,
        [System.Xml.Serialization.XmlEnumAttribute("66")] Item66, [System.Xml.Serialization.XmlEnumAttribute("67")] Item67, [System.Xml.Serialization.XmlEnumAttribute("68")] Item68, [System.Xml.Serialization.XmlEnumAttribute("69")] Item69, [System.Xml.Serialization.XmlEnumAttribute("70")] Item70,
        [System.Xml.Serialization.XmlEnumAttribute("71")] Item71, [System.Xml.Serialization.XmlEnumAttribute("72")] Item72, [System.Xml.Serialization.XmlEnumAttribute("73")] Item73, [System.Xml.Serialization.XmlEnumAttribute("74")] Item74, [System.Xml.Serialization.XmlEnumAttribute("75")] Item75,
        [System.Xml.Serialization.XmlEnumAttribute("76")] Item76, [System.Xml.Serialization.XmlEnumAttribute("77")] Item77, [System.Xml.Serialization.XmlEnumAttribute("78")] Item78, [System.Xml.Serialization.XmlEnumAttribute("79")] Item79, [System.Xml.Serialization.XmlEnumAttribute("80")] Item80,
        [System.Xml.Serialization.XmlEnumAttribute("81")] Item81, [System.Xml.Serialization.XmlEnumAttribute("82")] Item82, [System.Xml.Serialization.XmlEnumAttribute("83")] Item83, [System.Xml.Serialization.XmlEnumAttribute("84")] Item84, [System.Xml.Serialization.XmlEnumAttribute("85")] Item85,
        [System.Xml.Serialization.XmlEnumAttribute("86")] Item86, [System.Xml.Serialization.XmlEnumAttribute("87")] Item87, [System.Xml.Serialization.XmlEnumAttribute("88")] Item88, [System.Xml.Serialization.XmlEnumAttribute("89")] Item89, [System.Xml.Serialization.XmlEnumAttribute("90")] Item90,
        [System.Xml.Serialization.XmlEnumAttribute("91")] Item91, [System.Xml.Serialization.XmlEnumAttribute("92")] Item92, [System.Xml.Serialization.XmlEnumAttribute("93")] Item93, [System.Xml.Serialization.XmlEnumAttribute("94")] Item94, [System.Xml.Serialization.XmlEnumAttribute("95")] Item95,
        /// <summary>
        /// The list ends at Item99, giving 99 members. "00" or three-digit text has no member and
        /// is rejected.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("96")] Item96, [System.Xml.Serialization.XmlEnumAttribute("97")] Item97, [System.Xml.Serialization.XmlEnumAttribute("98")] Item98, [System.Xml.Serialization.XmlEnumAttribute("99")] Item99,
    }
}
