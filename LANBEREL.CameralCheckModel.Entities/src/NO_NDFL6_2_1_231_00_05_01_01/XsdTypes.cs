// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_01_01
{
    public partial class СведВыч
    {
    }

    public class ФИОТип
    {
    }

    public enum ФайлДокументНДФЛ62СправДохПолучДохСтатус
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

    public enum ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВычКодВидУвед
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

    public enum ФайлДокументНДФЛ62СправДохСведДохСвСумДохМесяц
    {
        // Month numbers.
        [System.Xml.Serialization.XmlEnumAttribute("01")] Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")] Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")] Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")] Item04,
        [System.Xml.Serialization.XmlEnumAttribute("05")] Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")] Item06,
        [System.Xml.Serialization.XmlEnumAttribute("07")] Item07,
        [System.Xml.Serialization.XmlEnumAttribute("08")] Item08,
        [System.Xml.Serialization.XmlEnumAttribute("09")] Item09,
        [System.Xml.Serialization.XmlEnumAttribute("10")] Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")] Item11,
        [System.Xml.Serialization.XmlEnumAttribute("12")] Item12,
    }

    public enum ФайлДокументПодписантПрПодп
    {
        // The signer: the taxpayer (head) or the representative.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }
}
