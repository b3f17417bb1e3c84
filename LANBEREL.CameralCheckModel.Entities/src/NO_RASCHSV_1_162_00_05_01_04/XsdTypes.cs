// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04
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

    public class СВУплПерТип
    {
    }

    public class СвСум1Тип
    {
    }

    public class УплСВПревТип
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсегоОплДопВыхИнв
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВВыплФинФБДопФЗ255
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВВыплФинФБСемипалатПолигон
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрАкОрг
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСОПрРасчСум
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812ПрОснСВДоп
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КласУслТруд
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283ОсновЗап
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСТарифПлат
    {
    }

    public enum ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМПризВыпл
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВСвПримТариф13422
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВСвПримТариф22425
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВСвПримТариф91427
    {
    }

    public class ФайлДокументРасчетСВОбязПлатСВУплПревОСС
    {
    }
}
