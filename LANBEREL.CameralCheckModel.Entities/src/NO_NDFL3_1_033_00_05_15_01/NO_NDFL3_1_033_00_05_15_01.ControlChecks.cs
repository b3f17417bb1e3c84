// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// This class is the root of the object graph. No XmlRoot is given, so XmlSerializer takes the
    /// root element name from the class name, and Документ reads the child element of that name.
    /// Документ stays null when the file has no such element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class NO_NDFL3_1_033_00_05_15_01
    {
        public ФайлДокумент Документ { get; set; }
    }

    /// <summary>
    /// The class holds one СумНалПу227 element, which is null when absent, and any number of
    /// СумНалПуИскл227 siblings.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3СумНалПу
    {
        public ФайлДокументНДФЛ3СумНалПуСумНалПу227 СумНалПу227 { get; set; }

        /// <summary>
        /// XmlElement on an array reads repeated sibling elements with no wrapper element. When
        /// none appear, the array stays null rather than empty, so readers must test for null
        /// before iterating.
        /// </summary>
        [XmlElement("СумНалПуИскл227")]
        public ФайлДокументНДФЛ3СумНалПуСумНалПуИскл227[] СумНалПуИскл227 { get; set; }
    }

    /// <summary>
    /// One НалБаза element: ВидДоход and Ставка are its attributes, and РасчНалПУ and РасчНалБаза
    /// are its children. On reading, child elements are matched by name in any order. On writing,
    /// they come out in declaration order, with РасчНалПУ first.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3НалБаза
    {
        public ФайлДокументНДФЛ3НалБазаРасчНалПУ РасчНалПУ { get; set; }

        /// <summary>
        /// The value is kept as text rather than as an enum, so any code is accepted unchecked and
        /// comparisons are by string: "1" and "01" differ.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДоход { get; set; }

        public ФайлДокументНДФЛ3НалБазаРасчНалБаза РасчНалБаза { get; set; }

        /// <summary>
        /// DataType "integer" keeps the schema's xs:integer in a .NET string, so the rate stays the
        /// file's text, such as "13". An absent attribute leaves null, and the value must be parsed
        /// before any arithmetic.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ДоходИстРФ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДоход { get; set; }

        /// <summary>
        /// A decimal attribute is read with invariant number rules, so "150000.50" becomes
        /// 150000.50m, while "150000,50" makes the whole deserialization fail. An absent attribute
        /// leaves 0, which looks the same as an explicit "0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Доход { get; set; }

        /// <summary>
        /// Unlike Доход beside it, an absent НалУдерж reads as null, not as zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУдерж { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ДоходИстИно
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчДохНалИно")]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно[] РасчДохНалИно { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПр
    {
        /// <summary>
        /// The nested elements that follow are each null when the file omits them, so any sum over
        /// them must skip nulls rather than read their amounts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщИмущВыч { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрВычДохНедвЖил ВычДохНедвЖил { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрВычПродНедвИн ВычПродНедвИн { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрВычПродИмущИн ВычПродИмущИн { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрВычИзъятИмущГМН ВычИзъятИмущГМН { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрВычЛиквИОиКИК ВычЛиквИОиКИК { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК РасхВычПродУК { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр РасхВычПрдСр { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК РасхВычУмСтУК { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав РасхВычУстПрав { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычНов
    {
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВыч РасчИмущВыч { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ВычСоцИнв219
    {
        public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзнос РасчПенсВзнос { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3СумНалПуСумНалПуИскл227
    {
        /// <summary>
        /// An XmlAttribute with no DataType keeps the text as it is, with no numeric check.
        /// </summary>
        [XmlAttribute]
        public string ПодлУпл { get; set; }

        [XmlAttribute]
        public string ПодлВозв { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх
    {
        /// <summary>
        /// The value is kept as text, so shares are not parsed here. Each entry of СвОбъектРасх
        /// carries its own ДолСобств.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСобств { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумРасхФакт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумФактУплПроц { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3СумНалПуСумНалПу227
    {
        /// <summary>
        /// All four attributes of СумНалПу227 are plain strings, and an attribute left out of the
        /// file reads as null.
        /// </summary>
        [XmlAttribute]
        public string АвПУКв { get; set; }

        [XmlAttribute]
        public string АвПУУменПг { get; set; }

        [XmlAttribute]
        public string АвПУУмен9м { get; set; }

        [XmlAttribute]
        public string НалПУУменПер { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3НалБазаРасчНалПУ
    {
        /// <summary>
        /// Every amount of РасчНалПУ is xs:integer text and is null when its attribute is absent.
        /// By contrast, decimal attributes elsewhere default to 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлУпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплАвФакт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УдержОбщМВ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ТСУплПерЗач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплИнПодлЗач { get; set; }

        /// <summary>
        /// The schema name contains a dot, which a C# identifier cannot hold, so the attribute name
        /// is given explicitly: the attribute ОбщАвУплЗач227.1 fills ОбщАвУплЗач2271.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ОбщАвУплЗач227.1", DataType="integer")]
        public string ОбщАвУплЗач2271 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплПатентЗач { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3НалБазаРасчНалБаза
    {
        /// <summary>
        /// Each decimal parses on its own: "1234.5" reads as 1234.5m. Text with an exponent or a
        /// thousands separator fails the whole deserialization, not just this value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохДивКИК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщНеНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНалВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумРасхУм { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаза { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрВычДохНедвЖил
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПродИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПродИмущДол { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхПриобИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхПриобИмущДол { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрВычПродНедвИн
    {
        /// <summary>
        /// This value is read as an int, so text such as "100.5", or a value above 2147483647,
        /// makes deserialization throw. РасхПриобрИмущ beside it accepts fractions as a decimal.
        /// </summary>
        [XmlAttribute]
        public int ВычДохПродИмущ { get; set; }

        [XmlAttribute]
        public decimal РасхПриобрИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрВычПродИмущИн
    {
        /// <summary>
        /// This class has the same int and decimal pairing as ВычПродНедвИн.
        /// </summary>
        [XmlAttribute]
        public int ВычДохПродИмущ { get; set; }

        [XmlAttribute]
        public decimal РасхПриобрИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрВычИзъятИмущГМН
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохИзъятИмущ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрВычЛиквИОиКИК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохЛиквИО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохПравКИК { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК
    {
        /// <summary>
        /// Each of the four РасхВыч classes carries one decimal attribute. If the element is
        /// absent, its property on ИмущНалВычПр is null; if only the attribute is absent, the value
        /// is 0.
        /// </summary>
        [XmlAttribute]
        public decimal ВычПдтвРасхПродУК { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхПрдСр { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхУмСтУК { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав
    {
        [XmlAttribute]
        public decimal ВычПдтвРасхУстПрав { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВыч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычНАУвед { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроцНАУвед { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхНовВычНД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроцВычНД { get; set; }

        /// <summary>
        /// The repeated СвОбъектРасх elements sit among attributes here, but XML attributes and
        /// elements are read separately, so this position has no effect on parsing. The array is
        /// null when no such elements appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СвОбъектРасх")]
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх[] СвОбъектРасх { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаз13БезВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОстИВБезПроц { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычНовЗачПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОстИВУплПроц { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПроцЗачПред { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// Both children are read by element name, and a file lacking either leaves that property
        /// null.
        /// </summary>
        public ФайлДокументНДФЛ3 НДФЛ3 { get; set; }

        public ФайлДокументСвНП СвНП { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументНДФЛ3
    {
        public ФайлДокументНДФЛ3СумНалПу СумНалПу { get; set; }

        /// <summary>
        /// Repeated НалБаза siblings fill this array in document order.
        /// </summary>
        [XmlElement("НалБаза")]
        public ФайлДокументНДФЛ3НалБаза[] НалБаза { get; set; }

        [XmlElement("ДоходИстРФ")]
        public ФайлДокументНДФЛ3ДоходИстРФ[] ДоходИстРФ { get; set; }

        [XmlElement("ДоходИстИно")]
        public ФайлДокументНДФЛ3ДоходИстИно[] ДоходИстИно { get; set; }

        /// <summary>
        /// A single element such as ДоходПредпр is null when absent, and a repeated one such as
        /// ДохОперЦБ is a null array. Neither is replaced by an empty default object.
        /// </summary>
        public ФайлДокументНДФЛ3ДоходПредпр ДоходПредпр { get; set; }

        public ФайлДокументНДФЛ3ДоходОсвПрев ДоходОсвПрев { get; set; }

        public ФайлДокументНДФЛ3ВычСтандСоц ВычСтандСоц { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычПр ИмущНалВычПр { get; set; }

        public ФайлДокументНДФЛ3ИмущНалВычНов ИмущНалВычНов { get; set; }

        [XmlElement("ДохОперЦБ")]
        public ФайлДокументНДФЛ3ДохОперЦБ[] ДохОперЦБ { get; set; }

        [XmlElement("ДохПродОНИ")]
        public ФайлДокументНДФЛ3ДохПродОНИ[] ДохПродОНИ { get; set; }

        public ФайлДокументНДФЛ3РасчАвансПлат РасчАвансПлат { get; set; }

        public ФайлДокументНДФЛ3ВычСоцИнв219 ВычСоцИнв219 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвНП
    {
        public ФайлДокументСвНПНПФЛ3 НПФЛ3 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвНПНПФЛ3
    {
        /// <summary>
        /// The status code is kept as text, and nothing here limits it to particular codes.
        /// </summary>
        [XmlAttribute]
        public string Статус { get; set; }
    }

}
