// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
    public class Лист02Приложение2
    {
        /// <summary>
        /// Set once from the constructor argument and never reassigned. Each instance therefore
        /// stays bound to one section object for its whole lifetime.
        /// </summary>
        private readonly ФайлДокументПрибыльРасчНалРасхРеалВнеРеал _data;

        /// <summary>
        /// The argument is stored as given, with no copy, because it is a reference type. Passing
        /// null yields a view whose field is null.
        /// </summary>
        public Лист02Приложение2(ФайлДокументПрибыльРасчНалРасхРеалВнеРеал data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// One instance is created for each repeated РаспрНалСубРФ element inside
    /// ФайлДокументПрибыльРасчНал. Every value is an XML attribute kept as the raw text of the
    /// document. A missing attribute reads as null, while an attribute written as an empty string
    /// reads as "". A caller testing for a value has to handle both cases.
    /// </summary>
    public class РаспрНалСубРФТип
    {
        /// <summary>
        /// Read from this element's own attribute only. The attributes named ТипНП on
        /// ФайлДокументПрибыльРасчНал and on its other children are separate values, and nothing
        /// here copies one level's value down to another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбРасч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППОП { get; set; }

        /// <summary>
        /// Numeric values stay strings, so comparing them as text goes character by character. For
        /// example, "9" sorts after "10", and "100" does not equal "100.00". Sums and comparisons
        /// need the text parsed into a number first.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаБезЛиквОП { get; set; }

        /// <summary>
        /// A fractional value such as 12.5 arrives with its dot. decimal.Parse under a culture
        /// whose decimal separator is a comma does not read it as 12.5, so parsing with
        /// CultureInfo.InvariantCulture matches the text as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляНалБаз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаДоля { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыплВнеРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНалП { get; set; }

        /// <summary>
        /// Each of the two month attributes is read on its own. One being null says nothing about
        /// the other, because the serializer assigns each only when its own attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат1КвСлед { get; set; }
    }

    /// <summary>
    /// The element's own attributes are СумПенсРез, ПроцДохРазмРез and НалБаза; its eight child
    /// elements map to the nested objects. Where an attribute property sits among the element
    /// properties does not matter when reading. When writing, XmlSerializer emits the child
    /// elements in declaration order, so reordering those properties changes the output.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФ
    {
        /// <summary>
        /// A child element becomes an object only if it is present. If ДоходНПФ is missing, this
        /// property stays null, so its attributes are reached through a null check such as
        /// ДоходНПФ?.ДоходНПФВс.
        /// </summary>
        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ ДоходНПФ { get; set; }

        /// <summary>
        /// An attribute of this element itself, so it is read even when every child element is
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПенсРез { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф ДоходНПФСтРеф { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФРасход Расход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцДохРазмРез { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав ОтчРазмРезУстав { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФПрибУб ПрибУб { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын ВлЦБОргРын { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын ВлЦБОргНеРын { get; set; }

        /// <summary>
        /// Here ДрИнвВлож is an element holding four attributes. ДоходНПФ, ДоходНПФСтРеф, Расход,
        /// ОтчРазмРезУстав and ПрибУб each also carry a text attribute of the same name. These are
        /// distinct values at different levels of the document.
        /// </summary>
        public ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож ДрИнвВлож { get; set; }

        /// <summary>
        /// Independent of the НалБаза attribute on each of the three children ВлЦБОргРын,
        /// ВлЦБОргНеРын and ДрИнвВлож. Nothing in these classes relates the four values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }
    }

    /// <summary>
    /// Has exactly the same four attributes as the ВлЦБОргРын and ДрИнвВлож classes, yet it is a
    /// separate type. An instance of one cannot be assigned to a property typed as another, so code
    /// treating all three alike must repeat itself or copy values across.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПриз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНеучУбыт { get; set; }
    }

    /// <summary>
    /// Matched through the parent's property named ВлЦБОргРын. XmlSerializer picks this class from
    /// that property's type, and the class name does not appear in the XML. Renaming this class
    /// therefore leaves the XML shape unchanged, while renaming the property does not.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПриз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНеучУбыт { get; set; }
    }

    /// <summary>
    /// All eleven attributes are optional text. An element carrying only ДоходНПФВс gives an object
    /// with that one string set and the other ten null.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНПФВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РеалЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РеалЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцГосЦБ { get; set; }

        /// <summary>
        /// Attribute names containing digits, such as ПроцЦБЭм2007, are ordinary XML names matched
        /// character for character. The name in the document must equal the property name exactly,
        /// including case and every Cyrillic letter.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБЭм2007 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолУчДрОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцГосЦБУдНА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцМунЦБ2007НА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }
    }

    /// <summary>
    /// ПроцГосЦБ, ПроцЦБЭм2007 and ДрИнвВлож also appear on the ДоходНПФ class. Those belong to a
    /// sibling element and are read into a different object.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНПФСтРефВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцГосЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБЭм2007 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }
    }

    public class ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбПриз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНеучУбыт { get; set; }
    }

    /// <summary>
    /// Its names overlap only partly with ДоходНПФ: it uses ПроцЦБ and ПроцЦБУдНА where ДоходНПФ
    /// has ПроцГосЦБ and ПроцГосЦБУдНА. Code that reads the two objects in parallel cannot rely on
    /// identical property names.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчРазмРезУставВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБЭм2007 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолУчДрОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБУдНА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБЭм2007УдНА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }
    }

    /// <summary>
    /// The attributes look like pairs, for example ПрибЦБРын with СумИсклПрибЦБРын. Each one is
    /// still read on its own, and no relation between the members of a pair is checked during
    /// deserialization.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФПрибУб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрибЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумИсклПрибЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрибЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумИсклПрибЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохПроцЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохПроцЭм2007 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумИсклДрИнвВлож { get; set; }
    }

    /// <summary>
    /// Holds strings only. A value such as "-500" keeps its sign as a leading character, and
    /// whatever parses the text decides whether that is accepted.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФРасход
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасходВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВлЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтклЦБРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВлЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтклЦБНеРын { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }
    }

    /// <summary>
    /// All thirteen attributes are text. A code in ВидОпер written as "1" and one written as "01"
    /// remain different strings, so matching codes requires comparing the exact text or parsing it.
    /// </summary>
    public class ФайлДокументПрибыльНалБазОпОсоб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВыбытПогаш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтклМинЦ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхПриобРеал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтклМаксЦ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Прибыль { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КорПриб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаБезУбПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбытПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбытУменНБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНеучУбытПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумУбытЗСДо2010 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }
    }

    /// <summary>
    /// Each instance is one element with its own ВидДоход. Two instances with the same ВидДоход
    /// stay separate objects, because nothing here merges or indexes them.
    /// </summary>
    public class ФайлДокументПрибыльНалДохСтав
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДоход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохУмНалБаз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивНеРФПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивНеРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислПосл { get; set; }
    }

    /// <summary>
    /// Holds three independent lists. Each array property carries XmlElementAttribute, so its items
    /// sit directly inside this element with no wrapping element. Each array keeps its own items in
    /// document order.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНА
    {
        /// <summary>
        /// Without this attribute, XmlSerializer would expect a wrapper element named НалДохДив
        /// containing items named after the element type. With it, every НалДохДив element is one
        /// array item, so three such elements give an array of length 3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("НалДохДив")]
        public ФайлДокументПрибыльНалУдНАНалДохДив[] НалДохДив { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НалДохЦБ")]
        public ФайлДокументПрибыльНалУдНАНалДохЦБ[] НалДохЦБ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("РеестрСумДив")]
        public ФайлДокументПрибыльНалУдНАРеестрСумДив[] РеестрСумДив { get; set; }
    }

    /// <summary>
    /// Mixes attributes with four optional child objects. Any of ДивИОФЛНеРез, ДивРА, ДивНА and
    /// ДивНал may be null while the attributes are set, and the reverse also holds.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДив
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДив { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалПер { get; set; }

        /// <summary>
        /// A year held as text orders correctly as a string only when every value has the same
        /// number of digits. "2020" precedes "2021", but "999" would sort after "2021".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчетГод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивВсего { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивИОФЛНеРез ДивИОФЛНеРез { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивРА ДивРА { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивНА ДивНА { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивНал ДивНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивПосл { get; set; }
    }

    /// <summary>
    /// ДивИсч0, ДивИсч5, ДивИсч10 and ДивИсчСв10 are separate attributes, each matched by its exact
    /// name. Sorting the names as text would put ДивИсч10 before ДивИсч5, because the character '1'
    /// precedes '5'.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДивДивИОФЛНеРез
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивИнОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивФЛНеРез { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивИсч0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивИсч5 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивИсч10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивИсчСв10 { get; set; }
    }

    /// <summary>
    /// An element with neither attribute still produces a non-null object whose two properties are
    /// null. That differs from the parent's ДивНА being null, which happens only when the element
    /// itself is missing.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДивДивНА
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНАдоРас { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНАдоРас0 { get; set; }
    }

    /// <summary>
    /// Three text attributes. ДивНалВс is not computed from ДивНал9 and ДивНал0 anywhere in these
    /// classes, so all three are exactly what the document holds.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДивДивНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНалВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНал9 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНал0 { get; set; }
    }

    /// <summary>
    /// Every attribute is read independently. An absent ДивРАВс does not stop ДивРО9, ДивРО0,
    /// ДивФЛРез or ДивНеНП from being set.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДивДивРА
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивРАВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивРО9 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивРО0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивФЛРез { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНеНП { get; set; }
    }

    /// <summary>
    /// Each НалДохЦБ item carries its own ВидДоход, НалБаза and СтавНал. Items sharing a ВидДоход
    /// remain separate entries in the array.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДоход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислПосл { get; set; }
    }

    /// <summary>
    /// An item missing one of its two attributes still takes a place in the array. Position i of
    /// РеестрСумДив therefore always corresponds to the i-th РеестрСумДив element in the document.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАРеестрСумДив
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДив { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// Carries over forty text attributes, four optional child objects and two repeated lists. Its
    /// three children ДохРеалВнеРеал, РасчРасхОпер and УбытУменНБ each hold their own ТипНП, which
    /// is separate from the one on this element.
    /// </summary>
    public class ФайлДокументПрибыльРасчНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        /// <summary>
        /// This ДохРеал is a single text attribute. The child ДохРеалВнеРеал has an element also
        /// named ДохРеал that maps to an object. XML keeps attributes and child elements apart, so
        /// the two never collide.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохРеал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВнереал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхУмРеал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхВнереал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Убытки { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрибУб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохИсклПриб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрибБРСт0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумЛьгот { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУмНБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаИсч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаИсчСуб { get; set; }

        /// <summary>
        /// СтавНалВсего, СтавНалФБ, СтавНалСуб and СтавНалСуб284 are four separate strings. Nothing
        /// at read time relates one to another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалВсего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСуб284 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчислФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчислСуб { get; set; }

        /// <summary>
        /// Many values here come as a total plus ФБ and Суб variants, for example АвНачисл,
        /// АвНачислФБ and АвНачислСуб. Each is a separate attribute and may be present or absent
        /// independently.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвНачисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвНачислФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвНачислСуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыпл311 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыпл311ФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыпл311Суб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДоплФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДоплСуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУменФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУменСуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатМес { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатМесФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатМесСуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатУпл1Кв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатУпл1КвФБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АвПлатУпл1КвСуб { get; set; }

        /// <summary>
        /// Attributes have no position relative to child elements in XML. These four objects and
        /// the two lists make up the element's content, and when the object is serialized they are
        /// written in this declaration order.
        /// </summary>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеал ДохРеалВнеРеал { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеал РасхРеалВнеРеал { get; set; }

        public ФайлДокументПрибыльРасчНалРасчРасхОпер РасчРасхОпер { get; set; }

        public ФайлДокументПрибыльРасчНалУбытУменНБ УбытУменНБ { get; set; }

        /// <summary>
        /// Items are of type РаспрНалСубРФТип, one per РаспрНалСубРФ element directly inside this
        /// element. Two such elements give an array of length 2, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РаспрНалСубРФ")]
        public РаспрНалСубРФТип[] РаспрНалСубРФ { get; set; }

        /// <summary>
        /// Each РасчНалГруп item has its own nested РасчНалУчГруп list, so the data is two levels
        /// deep. A total over all inner items needs a loop over both arrays.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалГруп")]
        public ФайлДокументПрибыльРасчНалРасчНалГруп[] РасчНалГруп { get; set; }
    }

    /// <summary>
    /// Groups two child objects with its own ТипНП attribute. Either child may be null while ТипНП
    /// is set.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал ДохРеал { get; set; }

        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал ДохВнеРеал { get; set; }
    }

    /// <summary>
    /// Eight text attributes. ВнеРеалДохВс is stored as written in the document rather than summed
    /// from the other seven.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохПр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохСт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохБезв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохИзл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохВРасх { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохРынЦБДД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВнеРеалДохКор { get; set; }
    }

    /// <summary>
    /// ВырРеал and ВырРеалЦБ are child objects, while ВырРеалПред, ВырРеалОпер32 and ВырРеалИтог
    /// are attributes of this element. The attributes are filled even when both children are null.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал
    {
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеал ВырРеал { get; set; }

        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ ВырРеалЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалОпер32 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалИтог { get; set; }
    }

    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалТовСоб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалТовПок { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалИмПрав { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалИмПроч { get; set; }
    }

    /// <summary>
    /// Three attributes. An element named ВырРеалЦБ with none of them still yields an object whose
    /// properties are all null.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалЦБВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБМин { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБРасч { get; set; }
    }

    /// <summary>
    /// Declares no members, so XmlSerializer reads no attribute or child of the matching element
    /// into it; such nodes are treated as unknown and skipped. The element's presence only makes
    /// the parent's РасхРеалВнеРеал non-null, and Лист02Приложение2 receives this object exactly as
    /// it is.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеал
    {
    }

    /// <summary>
    /// ОКТМО is held as text, so leading zeros survive: "045" and "45" are different values.
    /// Comparing it as a string keeps the digits exactly as written.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчНалГруп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаГр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаБезОП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляНалБаз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаДоля { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаДоляСтН { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыплВнеРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНалП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат1КвСлед { get; set; }

        /// <summary>
        /// The inner list: each РасчНалУчГруп element directly inside this РасчНалГруп element
        /// becomes one item, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалУчГруп")]
        public ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп[] РасчНалУчГруп { get; set; }
    }

    /// <summary>
    /// Carries its own ОКТМО and ОбРасч. An inner item does not take ОКТМО from its enclosing
    /// РасчНалГруп, so each item's value must be read from its own attribute.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбРасч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаГр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаБезОП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляНалБаз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаДоля { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// Combines twenty-one text attributes with three optional children: ВыручРеалПТ, СтоимРеалПТ
    /// and УбытРеалПТ. Any of the children may be null.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОпер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        /// <summary>
        /// Counts arrive as strings too. In C#, КолОбРеалАИ + КолОбРеалАИУб concatenates them: "3"
        /// and "2" give "32", not 5. Both must be parsed before any arithmetic.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбРеалАИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбРеалАИУб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалАИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстСтРеалАИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрибРеалАИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРеалАИ { get; set; }

        public ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ ВыручРеалПТ { get; set; }

        public ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ СтоимРеалПТ { get; set; }

        public ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ УбытРеалПТ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалТов { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхРеалТов { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОбОбсл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОбОбслНеобл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохДоговДУИ { get; set; }

        /// <summary>
        /// The underscore is part of the XML name as written, so the attribute in the document must
        /// be spelled ДохДоговДУИ_ВнР exactly.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохДоговДУИ_ВнР { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхДоговДУИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхДоговДУИ_ВнР { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытДоговДУИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ЦенаРеалПравЗУ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНевозмЗатрЗУ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРеалЗУ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручОп302Ит { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОп302Ит { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОп302 { get; set; }
    }

    /// <summary>
    /// Each attribute is optional. The presence of this element does not guarantee that either ДоСр
    /// or ПосСр is set.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалПТДоСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалПТПосСр { get; set; }
    }

    /// <summary>
    /// Has the same shape as ВыручРеалПТ but is a distinct type. The two cannot be assigned to each
    /// other even though their attributes line up.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтоимРеалПТДоСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтоимРеалПТПосСр { get; set; }
    }

    /// <summary>
    /// Four independent text attributes whose names contain digits. Each is matched by its exact
    /// name.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Убыт1Соот269 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Убыт1Прев269 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Убыт2РеалПТ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Убыт2ВнРасх { get; set; }
    }

    /// <summary>
    /// ОстУбытНачВс is a single attribute, while ОстУбытНачПерГод is a list of items. The
    /// serializer fills them independently, so either can be present without the other.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалУбытУменНБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбытНачВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУмНалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбытКонВс { get; set; }

        /// <summary>
        /// One item per ОстУбытНачПерГод element, in document order. Duplicate Год values remain
        /// separate items, so a lookup by Год with FirstOrDefault returns the earliest in the
        /// document.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ОстУбытНачПерГод")]
        public ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод[] ОстУбытНачПерГод { get; set; }
    }

    public class ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод
    {
        /// <summary>
        /// Год is text, so arithmetic needs parsing first. In C#, Год + 1 with Год "2019" yields
        /// the string "20191", not 2020.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Год { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбыт { get; set; }
    }
}
