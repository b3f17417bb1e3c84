// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04
{
    /// <summary>
    /// Has no members, so XmlSerializer skips every attribute and child of such an element, and an
    /// address read into it keeps none of its values.
    /// </summary>
    public class АдрИноТип
    {
    }

    /// <summary>
    /// When this element is present it deserializes to an empty instance, like the foreign address
    /// type.
    /// </summary>
    public class АдрРФТип
    {
    }

    /// <summary>
    /// XmlEnum ties each member to the exact attribute text, so Deserialize throws
    /// InvalidOperationException on any other text, and serialization writes the digit back rather
    /// than the member name.
    /// </summary>
    public enum РаспрНалСубРФТипОбязУплНалОП
    {
        // Codes of the format, carried as they are (single-digit codes).
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        /// <summary>
        /// Members are declared in digit order, so the implicit values match the codes: Item7 casts
        /// to 7 and reads and writes as "7".
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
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
    /// Has no members; the deduction amounts this element may carry are not kept.
    /// </summary>
    public class СумВычТип
    {
    }

    /// <summary>
    /// An element read into this type keeps none of its values.
    /// </summary>
    public class ФИОТип
    {
    }

    /// <summary>
    /// None of the sums in the entity class reads this type or the ones that follow.
    /// </summary>
    public class ФайлДокументПрибыльНалБазОпОсобН
    {
    }

    public class ФайлДокументПрибыльНалБазОпОсобС
    {
    }

    public class ФайлДокументПрибыльНалДохСтав
    {
    }

    public partial class ФайлДокументПрибыльНалПУНалПУАв
    {
    }

    public partial class ФайлДокументПрибыльНалПУНалПУПроцУплСрок
    {
    }

    public class ФайлДокументПрибыльНалУдНА
    {
    }

    /// <summary>
    /// This type and the other calculation sub-element types below keep no values, so the per-sheet
    /// lines can come only from ДохРеал and ДохВнереал.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБОбр
    {
    }

    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалКорНБЛиш
    {
    }

    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг
    {
    }

    /// <summary>
    /// Uses the same digit mapping as the obligation-code enum, so a change to the accepted codes
    /// must be repeated in each of the four code enums.
    /// </summary>
    public enum ФайлДокументПрибыльРасчНалРасхРеалВнеРеалТипНП
    {
        // Codes of the format, carried as they are (single-digit codes).
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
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
    /// Keeps none of the element's values.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ
    {
    }

    /// <summary>
    /// Members Item0 to Item9 map to the texts "0" to "9", and any other text throws during
    /// deserialization.
    /// </summary>
    public enum ФайлДокументПрибыльРасчНалРасчРасхОперТипНП
    {
        // Codes of the format, carried as they are (single-digit codes).
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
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
    /// Both numbered loss types keep none of their element's values.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ1
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ2
    {
    }

    public partial class ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод
    {
    }

    /// <summary>
    /// Has no members, so income data for this element is dropped on reading.
    /// </summary>
    public class ФайлДокументПрибыльСведДохФЛДохНалПер
    {
    }

    public class ФайлДокументПрибыльСведДохФЛСумДох
    {
    }

    /// <summary>
    /// Applies the same ten-digit mapping to the status code.
    /// </summary>
    public enum ФайлДокументПрибыльСведДохФЛФЛПолучДохСтатусНП
    {
        // Codes of the format, carried as they are (single-digit codes).
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
    }
}
