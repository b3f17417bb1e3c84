// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_AKCTABAK_1_168_00_05_01_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Maps the root element Файл in the empty namespace; an XmlSerializer built for this type
    /// throws on a root with any other name or namespace.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        /// <summary>
        /// Single Документ child; when it is absent this stays null, so a check walking
        /// Документ.АкцТабак.РасчАкц must test every level for null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// Anonymous type, like every class below: the serializer names it only through the element
    /// holding it, so the long class name never appears in the XML.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// This property has no serialization attribute, so it maps to a child element named
        /// АкцТабак after the property itself.
        /// </summary>
        public ФайлДокументАкцТабак АкцТабак { get; set; }

        /// <summary>
        /// Период stays raw attribute text: a missing attribute gives null, an empty one gives an
        /// empty string, and no format is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период { get; set; }
    }

    /// <summary>
    /// Mixes single and repeated children, so some lookups return an object or null and others an
    /// array or null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабак
    {
        public ФайлДокументАкцТабакСумНалПУ СумНалПУ { get; set; }

        public ФайлДокументАкцТабакРасчАкц РасчАкц { get; set; }

        /// <summary>
        /// Every РасчАкцСП sibling becomes one item in document order, with no wrapper element;
        /// when there are no such siblings the array is left null, not empty.
        /// </summary>
        [XmlElement("РасчАкцСП")]
        public ФайлДокументАкцТабакРасчАкцСП[] РасчАкцСП { get; set; }

        [XmlElement("РеалТабИздЭксп")]
        public ФайлДокументАкцТабакРеалТабИздЭксп[] РеалТабИздЭксп { get; set; }
    }

    /// <summary>
    /// ОКТМО is one attribute for the whole element, while amounts come per row from the repeated
    /// СумНалПУКод children.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакСумНалПУ
    {
        [XmlAttribute]
        public string ОКТМО { get; set; }

        [XmlElement("СумНалПУКод")]
        public ФайлДокументАкцТабакСумНалПУСумНалПУКод[] СумНалПУКод { get; set; }
    }

    /// <summary>
    /// The three decimal attributes are parsed during deserialization, unlike the text attributes
    /// of the other classes in this file.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкц
    {
        [XmlElement("РасчАкцПТ")]
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТ[] РасчАкцПТ { get; set; }

        /// <summary>
        /// Decimal attribute: a missing one reads as 0, and text that is not an xs:decimal, such as
        /// "1,5", makes the whole file fail to deserialize.
        /// </summary>
        [XmlAttribute]
        public decimal СовОбъемПер { get; set; }

        [XmlAttribute]
        public decimal СрСовОбъемПред { get; set; }

        /// <summary>
        /// Same rules as СовОбъемПер, so a КоэфТ of 0 cannot be told apart from an absent
        /// attribute.
        /// </summary>
        [XmlAttribute]
        public decimal КоэфТ { get; set; }
    }

    /// <summary>
    /// Codes and periods such as КодПТ, КодПок, НалПер and Год stay text, so a row match compares
    /// strings and "01" differs from "1".
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцСП
    {
        [XmlAttribute]
        public string КодПТ { get; set; }

        [XmlAttribute]
        public string КодПок { get; set; }

        /// <summary>
        /// Amounts arrive as text and the reader must parse them: decimal.Parse("1500.25",
        /// CultureInfo.InvariantCulture) gives 1500.25, while parsing under ru-RU culture rejects
        /// the dot.
        /// </summary>
        [XmlAttribute]
        public string СумАкцизПТ { get; set; }

        [XmlAttribute]
        public string ОбъемРеалВсего { get; set; }

        [XmlAttribute]
        public string НалПер { get; set; }

        [XmlAttribute]
        public string Год { get; set; }

        /// <summary>
        /// Nested repeated rows; an РасчАкцСП item with no РасчАкцНаимПТ children leaves this array
        /// null.
        /// </summary>
        [XmlElement("РасчАкцНаимПТ")]
        public ФайлДокументАкцТабакРасчАкцСПРасчАкцНаимПТ[] РасчАкцНаимПТ { get; set; }
    }

    /// <summary>
    /// ПризнакДок and the БГ dates and sums stay unparsed text, so comparing dates needs explicit
    /// parsing first.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРеалТабИздЭксп
    {
        [XmlElement("СвДокПдтвЭксп")]
        public ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭксп[] СвДокПдтвЭксп { get; set; }

        [XmlAttribute]
        public string ПризнакДок { get; set; }

        [XmlAttribute]
        public string ДатаНачБГ { get; set; }

        [XmlAttribute]
        public string ДатаВыдБГ { get; set; }

        [XmlAttribute]
        public string ДатаКонБГ { get; set; }

        [XmlAttribute]
        public string СуммаБГ { get; set; }

        [XmlAttribute]
        public string ОбщАкцОсвУплБГ { get; set; }

        [XmlElement("СведПТЭксп")]
        public ФайлДокументАкцТабакРеалТабИздЭкспСведПТЭксп[] СведПТЭксп { get; set; }

        [XmlAttribute]
        public string НомерБГ { get; set; }

        [XmlAttribute]
        public string ПревОсвЭкспКон { get; set; }
    }

    /// <summary>
    /// One repeated row pairing a КБК with its НалПУ, both kept as text.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакСумНалПУСумНалПУКод
    {
        [XmlAttribute]
        public string КБК { get; set; }

        [XmlAttribute]
        public string НалПУ { get; set; }
    }

    /// <summary>
    /// Each РасчАкцПТ row has one optional АкцизПУ child and four repeated row kinds, each of which
    /// may be null independently.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТ
    {
        /// <summary>
        /// This АкцизПУ is a child element with its own class, while the ОперПТРФ and ОперПТНеРФ
        /// rows carry a text attribute of the same name.
        /// </summary>
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТАкцизПУ АкцизПУ { get; set; }

        [XmlAttribute]
        public string КодПТ { get; set; }

        [XmlElement("ОперПТРФ")]
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТОперПТРФ[] ОперПТРФ { get; set; }

        [XmlElement("ОперПТНеРФ")]
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТОперПТНеРФ[] ОперПТНеРФ { get; set; }

        [XmlElement("АкцизВыч")]
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТАкцизВыч[] АкцизВыч { get; set; }

        [XmlElement("ДокЭкспПТ")]
        public ФайлДокументАкцТабакРасчАкцРасчАкцПТДокЭкспПТ[] ДокЭкспПТ { get; set; }
    }

    /// <summary>
    /// Every quantity and price on this row stays text; only Item is chosen between two element
    /// names.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцСПРасчАкцНаимПТ
    {
        [XmlAttribute]
        public string ОбъемРеалТабИзд { get; set; }

        [XmlAttribute]
        public string КолРеалУпак { get; set; }

        [XmlAttribute]
        public string КолШтукУпак { get; set; }

        [XmlAttribute]
        public string РасчСтРеалТабИзд { get; set; }

        [XmlAttribute]
        public string МаксЦенаУпак { get; set; }

        [XmlAttribute]
        public string СумАкцРасчКомб { get; set; }

        [XmlAttribute]
        public string СумАкцизСтав { get; set; }

        [XmlAttribute]
        public string СумАкцРасчАдв { get; set; }

        /// <summary>
        /// Строка 150 или строка 151 - сумма акциза по комбинированной или по минимальной ставке
        /// </summary>
        [XmlElement("СумАкцКомб", typeof(string))]
        [XmlElement("СумАкцМин", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        /// <summary>
        /// The serializer sets this to the name of whichever element, СумАкцКомб or СумАкцМин,
        /// filled Item; XmlIgnore keeps it out of the XML, and on writing it picks the element
        /// name, so it must change together with Item.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }

        [XmlAttribute]
        public string СумАкцРасчМин { get; set; }
    }

    /// <summary>
    /// Holds at most one ДокПдтвЭкспПер and one ДокПдтвЭкспПред per item; either may be null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭксп
    {
        public ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭкспДокПдтвЭкспПер ДокПдтвЭкспПер { get; set; }

        public ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭкспДокПдтвЭкспПред ДокПдтвЭкспПред { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРеалТабИздЭкспСведПТЭксп
    {
        [XmlAttribute]
        public string СумАкцизОсв { get; set; }

        [XmlAttribute]
        public string КодПТ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТАкцизПУ
    {
        [XmlAttribute]
        public string СумАкциз { get; set; }

        [XmlAttribute]
        public string КодПок { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТОперПТРФ
    {
        [XmlAttribute]
        public string КодПок { get; set; }

        [XmlAttribute]
        public string ОбъемПТ { get; set; }

        [XmlAttribute]
        public string ИсчислАкциз { get; set; }

        [XmlAttribute]
        public string АкцизПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТОперПТНеРФ
    {
        [XmlAttribute]
        public string КодПок { get; set; }

        [XmlAttribute]
        public string ОбъемПТ { get; set; }

        [XmlAttribute]
        public string ИсчислАкциз { get; set; }

        [XmlAttribute]
        public string АкцизПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТАкцизВыч
    {
        [XmlAttribute]
        public string КодПок { get; set; }

        [XmlAttribute]
        public string ОбъемРеал { get; set; }

        [XmlAttribute]
        public string СумВычет { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРасчАкцРасчАкцПТДокЭкспПТ
    {
        [XmlAttribute]
        public string КодПок { get; set; }

        [XmlAttribute]
        public string НалПер { get; set; }

        [XmlAttribute]
        public string Год { get; set; }

        [XmlAttribute]
        public string ОбъемПТ { get; set; }

        [XmlAttribute]
        public string СумАкциз { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭкспДокПдтвЭкспПер
    {
        [XmlAttribute]
        public string КодПТ { get; set; }

        [XmlAttribute]
        public string ОбъемПТ { get; set; }

        [XmlAttribute]
        public string СумАкциз { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументАкцТабакРеалТабИздЭкспСвДокПдтвЭкспДокПдтвЭкспПред
    {
        [XmlAttribute]
        public string СумАкциз { get; set; }
    }

    /// <summary>
    /// Member names must equal the element names listed on Item, because the serializer pairs each
    /// element it reads with the member of the same name; IncludeInSchema = false keeps the enum
    /// out of generated schemas.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        СумАкцКомб,
        СумАкцМин,
    }

}
