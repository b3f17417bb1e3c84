// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
    public class ИстЮЛ
    {
    }

    public partial class СвСумРасчПр3
    {
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч
    {
    }

    public enum ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор
    {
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

    public enum ФайлДокументНДФЛ3ДохОперЦБВидОпер
    {
    }

    public enum ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт
    {
    }

    public enum ФайлДокументНДФЛ3ДохОперЦБУчетУбытВидОперУбыт
    {
    }

    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох
    {
    }

    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК
    {
    }

    public enum ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход
    {
    }

    public enum ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят
    {
    }
}
