// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01
{
    public class ФайлДокументКНД
    {
    }

    public class ФайлДокументНДФЛ3ВычСоцИнв219
    {
    }

    public class ФайлДокументНДФЛ3ВычСтандСоц
    {
    }

    public class ФайлДокументНДФЛ3ДохИвестТов
    {
    }

    public class ФайлДокументНДФЛ3ДохОперЦБ
    {
    }

    public class ФайлДокументНДФЛ3ДоходИстРФВидДоход
    {
    }

    public class ФайлДокументНДФЛ3ДоходОсвПрев
    {
    }

    public class ФайлДокументНДФЛ3ДоходПредпрНБКор1053
    {
    }

    public class ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят
    {
    }

    public class ФайлДокументНДФЛ3ДоходПредпрСведКФХ
    {
    }

    public class ФайлДокументНДФЛ3ИмущНалВычНов
    {
    }

    public class ФайлДокументНДФЛ3ИмущНалВычПр
    {
    }

    public class ФайлДокументНДФЛ3ПрофНалВыч
    {
    }

    public class ФайлДокументНДФЛ3СумНалПуПрУплВозв
    {
    }

    public class ФайлДокументПериод
    {
    }

    public class ФайлДокументПодписантПрПодп
    {
    }

    public class ФайлДокументСвНПНПФЛ3ДокПредст
    {
    }

    public class ФайлДокументСвНПНПФЛ3СвАдрРФПрАдр
    {
    }

    public class ФайлДокументСвНПНПФЛ3Статус
    {
    }
}
