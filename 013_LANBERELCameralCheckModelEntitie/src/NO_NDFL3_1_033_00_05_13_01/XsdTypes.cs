// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01
{
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.13")] Item513,
    }

    public enum ФайлДокументКНД
    {
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219
    {
    }

    public enum ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор
    {
    }

    public enum ФайлДокументНДФЛ3ДохОперЦБВидОпер
    {
    }

    public enum ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт
    {
    }

    public partial class ФайлДокументНДФЛ3ДохОперЦБУчетУбыт
    {
    }

    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох
    {
        Item1,
        Item0,
    }

    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК
    {
    }

    public enum ФайлДокументНДФЛ3ДоходИстРФВидДоход
    {
        Item8,
    }

    public enum ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход
    {
    }

    public enum ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят
    {
        Item1,
        Item2,
        Item3,
        Item5,
        Item6,
        Item7,
        Item8,
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычНов
    {
    }

    public enum ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхКодНаимОб
    {
    }

    public enum ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхПризнакНП
    {
    }

    public class ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхСведОбъект
    {
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр
    {
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК
    {
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК
    {
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав
    {
    }

    public enum ФайлДокументНДФЛ3НалБазаВидДоход
    {
        Item1,
        Item2,
        Item0,
    }

    public enum ФайлДокументНДФЛ3СумНалПуПрУплВозв
    {
    }

    public enum ФайлДокументПериод
    {
    }

    public class ФайлДокументПодписант
    {
    }

    public partial class ФайлДокументСвНП
    {
    }

    public enum ФайлДокументСвНПНПФЛ3ДокПредст
    {
    }

    public enum ФайлДокументСвНПНПФЛ3Статус
    {
        Item1,
    }
}
