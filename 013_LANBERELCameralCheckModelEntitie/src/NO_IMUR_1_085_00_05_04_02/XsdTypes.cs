// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.04")] Item504,
    }

    public enum ФайлДокументКНД
    {
    }

    public enum ФайлДокументПериод
    {
        Item1Кв,
        ИнНал_1,
        Item2Кв,
        ИнНал_2,
        Item3Кв,
        ИнНал_3,
    }

    public enum ФайлДокументПоМесту
    {
    }

    public class ФайлДокументПодписант
    {
    }

    public class ФайлДокументСвНП
    {
    }

    public class ФайлДокументСвНПНПЮЛСвРеоргЮЛ
    {
    }

    public partial class ФайлДокументСумНалПУРасОб
    {
    }

    public enum ФайлДокументСумНалПУРасОбВидИмущ1
    {
    }
}
