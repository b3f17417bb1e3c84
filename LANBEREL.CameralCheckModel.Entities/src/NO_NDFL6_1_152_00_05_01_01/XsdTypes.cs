// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    public partial class Раздел1
    {
        /// <summary>
        /// Holds the summary block this view reads. The field is readonly, so it is set once in the
        /// constructor and never replaced, but the object it refers to is shared with whoever
        /// passed it in.
        /// </summary>
        private readonly ФайлДокументНДФЛ6ОбобщПоказ _data;

        /// <summary>
        /// Stores the deserialized summary as given, with no null check. A document without
        /// ОбобщПоказ therefore yields a view over null.
        /// </summary>
        public Раздел1(ФайлДокументНДФЛ6ОбобщПоказ data)
        {
            _data = data;
        }
    }

    public class Раздел2
    {
        /// <summary>
        /// Follows the same pattern as Раздел1, but wraps one СумДата record of the ДохНал list.
        /// The reference is fixed after construction.
        /// </summary>
        private readonly ФайлДокументНДФЛ6СумДата _data;

        public Раздел2(ФайлДокументНДФЛ6СумДата data)
        {
            _data = data;
        }
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.01")] Item501,
    }

    public enum ФайлДокументКНД
    {
        [System.Xml.Serialization.XmlEnumAttribute("1151099")] Item1151099,
    }

    public class ФайлДокументНДФЛ6
    {
        /// <summary>
        /// The property has no serialization attribute, so XmlSerializer reads it from a child
        /// element named ОбобщПоказ; when that element is absent the property stays null.
        /// </summary>
        public ФайлДокументНДФЛ6ОбобщПоказ ОбобщПоказ { get; set; }

        /// <summary>
        /// ДохНал is a wrapper element whose children must be named СумДата. IsNullable=false means
        /// an item is never written as xsi:nil. If the wrapper itself is absent the array stays
        /// null, so readers check it before indexing or counting.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("СумДата", IsNullable = false)]
        public ФайлДокументНДФЛ6СумДата[] ДохНал { get; set; }
    }

    public class ФайлДокументНДФЛ6ОбобщПоказ
    {
        /// <summary>
        /// Repeated СумСтавка elements sit directly under ОбобщПоказ with no wrapper, one entry per
        /// rate.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумСтавка")]
        public ФайлДокументНДФЛ6ОбобщПоказСумСтавка[] СумСтавка { get; set; }

        /// <summary>
        /// The schema type xs:integer is kept as a string because it has no size limit. A check
        /// that needs the number must parse it itself; for example, "12" only becomes 12 after
        /// parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string КолФЛДоход { get; set; }
    }

    public class ФайлДокументНДФЛ6ОбобщПоказСумСтавка
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Ставка { get; set; }

        /// <summary>
        /// Decimal attributes are converted with the invariant format, so "1500.50" reads as
        /// 1500.50. A missing attribute leaves 0, which cannot be told apart from an explicit zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НачислДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычетНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ИсчислНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string АвансПлат { get; set; }
    }

    /// <summary>
    /// Has no members. Each СумДата element still produces one object, so only the number of
    /// records survives deserialization.
    /// </summary>
    public class ФайлДокументНДФЛ6СумДата
    {
    }

    /// <summary>
    /// Text read into this enum must match one of these codes exactly; any other text makes
    /// XmlSerializer throw InvalidOperationException. The default value of the enum is Item21, the
    /// first member.
    /// </summary>
    public enum ФайлДокументПериод
    {
        [System.Xml.Serialization.XmlEnumAttribute("21")] Item21,
        [System.Xml.Serialization.XmlEnumAttribute("31")] Item31,
        [System.Xml.Serialization.XmlEnumAttribute("33")] Item33,
        [System.Xml.Serialization.XmlEnumAttribute("34")] Item34,
        [System.Xml.Serialization.XmlEnumAttribute("51")] Item51,
        [System.Xml.Serialization.XmlEnumAttribute("52")] Item52,
        [System.Xml.Serialization.XmlEnumAttribute("53")] Item53,
        [System.Xml.Serialization.XmlEnumAttribute("90")] Item90,
    }

    public enum ФайлДокументПоМесту
    {
        [System.Xml.Serialization.XmlEnumAttribute("120")] Item120,
        [System.Xml.Serialization.XmlEnumAttribute("121")] Item121,
        [System.Xml.Serialization.XmlEnumAttribute("122")] Item122,
        [System.Xml.Serialization.XmlEnumAttribute("124")] Item124,
        [System.Xml.Serialization.XmlEnumAttribute("125")] Item125,
        [System.Xml.Serialization.XmlEnumAttribute("212")] Item212,
        [System.Xml.Serialization.XmlEnumAttribute("213")] Item213,
        [System.Xml.Serialization.XmlEnumAttribute("214")] Item214,
        [System.Xml.Serialization.XmlEnumAttribute("215")] Item215,
        [System.Xml.Serialization.XmlEnumAttribute("216")] Item216,
        [System.Xml.Serialization.XmlEnumAttribute("220")] Item220,
        [System.Xml.Serialization.XmlEnumAttribute("320")] Item320,
        [System.Xml.Serialization.XmlEnumAttribute("335")] Item335,
    }

    public class ФайлДокументПодписант
    {
    }

    public class ФайлДокументСвНПНПЮЛ
    {
    }
}
