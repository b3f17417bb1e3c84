// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_03_03
{
    public class ВыпФинФБТип
    {
    }

    public class КолЛицТип
    {
    }

    public class РасхВыпл1Тип
    {
    }

    public class РасхВыпл2Тип
    {
    }

    public class РасхОСС1Тип
    {
    }

    public class РасхОСС2Тип
    {
    }

    public class РасхОСС3Тип
    {
    }

    public class РасхОСС4Тип
    {
    }

    public class РасхОСС5Тип
    {
    }

    public class СвСум1Тип
    {
    }

    public class УплСВПревТип
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ДСОПрРасчСум
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812ПрОснСВДоп
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КласУслТруд
    {
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодПризВыпл
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодТарифПлат
    {
    }
}
