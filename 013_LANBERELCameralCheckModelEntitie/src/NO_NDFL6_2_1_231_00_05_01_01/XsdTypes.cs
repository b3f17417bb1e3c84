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
    }

    public enum ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВычКодВидУвед
    {
    }

    public enum ФайлДокументНДФЛ62СправДохСведДохСвСумДохМесяц
    {
    }

    public enum ФайлДокументПодписантПрПодп
    {
    }
}
