// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01
{
    /// <summary>
    /// XmlSerializer maps an enum member to the text in its XmlEnumAttribute, so the attribute
    /// value "5.13" reads as Item513, and any other text makes Deserialize throw
    /// InvalidOperationException. With one member whose underlying value is 0, a field of this type
    /// that was never set also holds Item513.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.13")] Item513,
    }

    /// <summary>
    /// The same single-member mapping applies here: only the text "1151020" is accepted. The
    /// member's underlying value is 0, not 1151020, so casting it to int does not give the code.
    /// </summary>
    public enum ФайлДокументКНД
    {
        [System.Xml.Serialization.XmlEnumAttribute("1151020")] Item1151020,
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219
    {
    }

    /// <summary>
    /// Underlying values are implicit and follow declaration order, 0, 1 and 2, so each is one
    /// below its code: Item3 is 2.
    /// </summary>
    public enum ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    /// <summary>
    /// Codes "1" to "9" are listed in order, so each member's underlying value is its code minus
    /// one; for example, Item9 is 8. The text "10" or "01" matches no member and fails
    /// deserialization.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДохОперЦБВидОпер
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
    }

    /// <summary>
    /// These codes start at "0", so the underlying values equal the codes: Item2 is 2.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }

    public partial class ФайлДокументНДФЛ3ДохОперЦБУчетУбыт
    {
    }

    /// <summary>
    /// The members are declared out of code order, so their implicit values do not follow the
    /// codes: Item1 is 0, Item0 is 1 and Item2 is 2. Compare members by name, not by casting to or
    /// from int.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }

    public enum ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    /// <summary>
    /// There are eleven codes, and each underlying value is the code minus one, so Item11 is 10.
    /// The text must match exactly: "01" does not map to Item1.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходИстРФВидДоход
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
        [System.Xml.Serialization.XmlEnumAttribute("10")] Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")] Item11,
    }

    public enum ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
    }

    /// <summary>
    /// Code "4" is declared last, so the implicit values are Item1 0, Item2 1, Item3 2, Item5 3,
    /// Item6 4, Item7 5, Item8 6 and Item4 7. The enum of the same name in the
    /// NO_NDFL3_1_033_00_05_15_01 namespace lists the codes in order, with Item4 at 3. A numeric
    /// cast between the two therefore mismatches codes 4 to 8.
    /// </summary>
    public enum ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
    }

    public partial class ФайлДокументНДФЛ3ИмущНалВычНов
    {
    }

    public enum ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхКодНаимОб
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")] Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")] Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")] Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")] Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")] Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")] Item9,
    }

    /// <summary>
    /// These are two-digit codes with leading zeros, so the text must be "01", not "1", to read as
    /// Item01. Underlying values follow declaration order, so Item13 is 3 and Item24 is 6.
    /// </summary>
    public enum ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхПризнакНП
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")] Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")] Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")] Item03,
        [System.Xml.Serialization.XmlEnumAttribute("13")] Item13,
        [System.Xml.Serialization.XmlEnumAttribute("14")] Item14,
        [System.Xml.Serialization.XmlEnumAttribute("23")] Item23,
        [System.Xml.Serialization.XmlEnumAttribute("24")] Item24,
    }

    /// <summary>
    /// The class is not partial and has no members. A deserialized instance only marks that the
    /// element was present, because XmlSerializer skips the element's attributes and children.
    /// </summary>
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

    /// <summary>
    /// Code "0" is declared third, giving Item1 0, Item2 1, Item0 2 and Item3 3, so a field that
    /// was never set holds Item1.
    /// </summary>
    public enum ФайлДокументНДФЛ3НалБазаВидДоход
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("0")] Item0,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    public enum ФайлДокументНДФЛ3СумНалПуПрУплВозв
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")] Item3,
    }

    public enum ФайлДокументПериод
    {
        [System.Xml.Serialization.XmlEnumAttribute("34")] Item34,
    }

    /// <summary>
    /// The class has no members, so the content of the matching element is dropped on reading. An
    /// instance serializes to an element with no attributes or children.
    /// </summary>
    public class ФайлДокументПодписант
    {
    }

    public partial class ФайлДокументСвНП
    {
    }

    /// <summary>
    /// The three-digit codes run from "720" to "770" in steps of ten. Their underlying values run 0
    /// to 5 in that order, so Item770 is 5.
    /// </summary>
    public enum ФайлДокументСвНПНПФЛ3ДокПредст
    {
        [System.Xml.Serialization.XmlEnumAttribute("720")] Item720,
        [System.Xml.Serialization.XmlEnumAttribute("730")] Item730,
        [System.Xml.Serialization.XmlEnumAttribute("740")] Item740,
        [System.Xml.Serialization.XmlEnumAttribute("750")] Item750,
        [System.Xml.Serialization.XmlEnumAttribute("760")] Item760,
        [System.Xml.Serialization.XmlEnumAttribute("770")] Item770,
    }

    public enum ФайлДокументСвНПНПФЛ3Статус
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }
}
