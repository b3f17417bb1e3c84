// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_06_01
{
    public class АдрФИАСТип
    {
    }

    public enum ФайлДокументСумНалПУИнфОбъектКодНомОбъект
    {
    }

    public enum ФайлДокументСумНалПУРасОбВидИмущ1
    {
    }

    public enum ФайлДокументСумНалПУРасОбВидСвед
    {
    }
}
