// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_02_02
{
    using System.Xml.Serialization;

    /// <summary>
    /// Root of the deserialized document. XmlRoot fixes the outer element name as Файл, so
    /// XmlSerializer rejects a stream whose root element has another name.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        /// <summary>
        /// The single Документ child. Every path the checks take down to НДФЛ62 starts here, and it
        /// is null when the element is missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// One calculated-tax row per rate. Attributes typed as integer stay text, decimal attributes
    /// are parsed, and a missing decimal reads as 0.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62РасчСумНал
    {
        /// <summary>
        /// The rate stays text, so comparisons are textual: "13" and "013" are different strings
        /// even though they parse to the same number.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолФЛ { get; set; }

        /// <summary>
        /// Sums may have a fractional part; "1234.56" reads as 1234.56, and an absent attribute
        /// leaves 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислНач { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумВыч { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсч { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумФикс { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислДив { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалНеУдерж { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсчДив { get; set; }

        /// <summary>
        /// The short spelling [XmlAttribute] means the same as the full attribute name used above;
        /// the value is parsed as a decimal.
        /// </summary>
        [XmlAttribute]
        public decimal СумНачислКвал { get; set; }

        /// <summary>
        /// Without a DataType the attribute text is stored exactly as it appears, and empty text
        /// gives an empty string, not null.
        /// </summary>
        [XmlAttribute]
        public string СумНалПриб { get; set; }

        [XmlAttribute]
        public string КолКвал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// Has no serialization attribute, so it maps to a child element named НДФЛ62 and is null
        /// when that element is absent.
        /// </summary>
        public ФайлДокументНДФЛ62 НДФЛ62 { get; set; }

        /// <summary>
        /// The attribute text is matched against the XmlEnum codes. Because the property is a
        /// non-nullable enum, a missing attribute leaves the default value, Item34.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПериод Период { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62
    {
        /// <summary>
        /// ОбязНА, РасчСумНал and СправДох elements repeat directly under НДФЛ62 with no wrapper.
        /// Each array stays null when none of its elements are present.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ОбязНА")]
        public ФайлДокументНДФЛ62ОбязНА[] ОбязНА { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("РасчСумНал")]
        public ФайлДокументНДФЛ62РасчСумНал[] РасчСумНал { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("СправДох")]
        public ФайлДокументНДФЛ62СправДох[] СправДох { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументПериод
    {
        /// <summary>
        /// Only these three codes deserialize; any other period text makes XmlSerializer throw.
        /// </summary>
        [XmlEnum("34")]
        Item34,
        [XmlEnum("90")]
        Item90,
        [XmlEnum("96")]
        Item96,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62ОбязНА
    {
        /// <summary>
        /// Each СведСумНалУд element contributes its text content as one string. Attributes on
        /// those elements are not read.
        /// </summary>
        [XmlElement("СведСумНалУд")]
        public string[] СведСумНалУд { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДох
    {
        /// <summary>
        /// Repeated СведДох elements under one certificate, one per rate.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("СведДох")]
        public ФайлДокументНДФЛ62СправДохСведДох[] СведДох { get; set; }

        /// <summary>
        /// The certificate number stays text, so leading zeros survive and ordering by this value
        /// is textual, not numeric.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомСпр { get; set; }

        /// <summary>
        /// The recipient block comes from a child element named ПолучДох and is null if that
        /// element is absent.
        /// </summary>
        public ФайлДокументНДФЛ62СправДохПолучДох ПолучДох { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДох
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка { get; set; }

        /// <summary>
        /// ДохВыч is a wrapper whose children are named СвСумДох, and each child becomes one
        /// record.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("СвСумДох", IsNullable=false)]
        public ФайлДокументНДФЛ62СправДохСведДохДохВыч[] ДохВыч { get; set; }

        public ФайлДокументНДФЛ62СправДохСведДохСумИтНалПер СумИтНалПер { get; set; }

        public ФайлДокументНДФЛ62СправДохСведДохСумДохНеУд СумДохНеУд { get; set; }

        public ФайлДокументНДФЛ62СправДохСведДохНалВычССИ НалВычССИ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохПолучДох
    {
        /// <summary>
        /// When the Статус attribute is missing the property keeps its default, Item2, so an absent
        /// status looks the same as status "2".
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ62СправДохПолучДохСтатус Статус { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохДохВыч
    {
        [XmlAttribute]
        public string КодДоход { get; set; }

        /// <summary>
        /// Deductions for one income code, taken from СвСумВыч elements repeated directly under
        /// СвСумДох.
        /// </summary>
        [XmlElement("СвСумВыч")]
        public ФайлДокументНДФЛ62СправДохСведДохДохВычСвСумВыч[] СвСумВыч { get; set; }

        [XmlAttribute]
        public decimal СумДоход { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохСумИтНалПер
    {
        /// <summary>
        /// Decimal totals default to 0 when absent; НалИсчисл and АвансПлатФикс stay integer text.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохОбщ { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчисл { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаза { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвансПлатФикс { get; set; }

        [XmlAttribute]
        public string СумНалПрибЗач { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохСумДохНеУд
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеУдНал { get; set; }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохНеУдерж { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохНалВычССИ
    {
        /// <summary>
        /// Repeated ПредВычССИ elements, each carrying one deduction sum.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ПредВычССИ")]
        public ФайлДокументНДФЛ62СправДохСведДохНалВычССИПредВычССИ[] ПредВычССИ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public enum ФайлДокументНДФЛ62СправДохПолучДохСтатус
    {
        /// <summary>
        /// Only "2" and "6" are accepted as status text; anything else throws during
        /// deserialization.
        /// </summary>
        [XmlEnum("2")]
        Item2,
        [XmlEnum("6")]
        Item6,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохНалВычССИПредВычССИ
    {
        /// <summary>
        /// Parsed as a decimal with the invariant format, so "500.00" reads as 500, and a missing
        /// attribute gives 0.
        /// </summary>
        [XmlAttribute]
        public decimal СумВычет { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ62СправДохСведДохДохВычСвСумВыч
    {
        [XmlAttribute]
        public decimal СумВычет { get; set; }
    }

}
