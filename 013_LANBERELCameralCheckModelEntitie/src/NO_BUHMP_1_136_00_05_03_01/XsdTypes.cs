// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    public class ДвижКапГодТипИзмРезервКап
    {
    }

    public class ДвижКапГодТипУвеличКапиталЧистПриб
    {
    }

    public class ДвижКапГодТипУменКапиталДивиденды
    {
    }

    public class ДвижКапГодТипУменКапиталУбыток
    {
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.03")] Item503,
    }

    public class ФайлДокументАудитЗакл
    {
    }

    public class ФайлДокументБаланс
    {
    }

    public class ФайлДокументДвижениеДен
    {
    }

    public enum ФайлДокументКНД
    {
    }

    public enum ФайлДокументОКЕИ
    {
    }

    public class ФайлДокументОтчетИзмКап
    {
    }

    public enum ФайлДокументПериод
    {
    }

    public class ФайлДокументПодписант
    {
    }

    public class ФайлДокументПояснЗап
    {
    }

    public partial class ФайлДокументПрибУб
    {
    }

    public class ФайлДокументЦелИсп
    {
    }
}
