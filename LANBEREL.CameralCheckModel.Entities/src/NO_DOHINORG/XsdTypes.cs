// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_DOHINORG
{
    public class АдрРФТип
    {
    }

    public class УдЛичнФЛСТип
    {
    }

    public class ФИОТип
    {
    }

    public enum ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФПризАдр
    {
    }

    public enum ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛПол
    {
    }
}
