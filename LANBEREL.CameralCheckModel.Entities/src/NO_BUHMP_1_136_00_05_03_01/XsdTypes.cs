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
        // Form codes of the simplified accounting report: the one filed in this format and the one the analysis reads through it.
        [System.Xml.Serialization.XmlEnumAttribute("0710096")] Item0710096,
        [System.Xml.Serialization.XmlEnumAttribute("0710098")] Item0710098,
    }

    public enum ФайлДокументОКЕИ
    {
        // Units of the sums: thousands or millions of roubles.
        [System.Xml.Serialization.XmlEnumAttribute("384")] Item384,
        [System.Xml.Serialization.XmlEnumAttribute("385")] Item385,
    }

    public class ФайлДокументОтчетИзмКап
    {
    }

    public enum ФайлДокументПериод
    {
        // The code of the reporting period: the year.
        [System.Xml.Serialization.XmlEnumAttribute("34")] Item34,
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
