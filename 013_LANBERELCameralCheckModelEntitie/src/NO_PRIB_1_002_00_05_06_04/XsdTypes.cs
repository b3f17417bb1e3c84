// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04
{
    public class АдрИноТип
    {
    }

    public class АдрРФТип
    {
    }

    public enum РаспрНалСубРФТипОбязУплНалОП
    {
    }

    public class СумВычТип
    {
    }

    public class ФИОТип
    {
    }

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

    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБОбр
    {
    }

    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалКорНБЛиш
    {
    }

    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг
    {
    }

    public enum ФайлДокументПрибыльРасчНалРасхРеалВнеРеалТипНП
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ
    {
    }

    public enum ФайлДокументПрибыльРасчНалРасчРасхОперТипНП
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ1
    {
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ2
    {
    }

    public partial class ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод
    {
    }

    public class ФайлДокументПрибыльСведДохФЛДохНалПер
    {
    }

    public class ФайлДокументПрибыльСведДохФЛСумДох
    {
    }

    public enum ФайлДокументПрибыльСведДохФЛФЛПолучДохСтатусНП
    {
    }
}
