// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    /// <summary>
    /// Every value here is an attribute read as raw text: "12.5", "12,5" and "" all deserialize
    /// without error, so parsing and validation are left to the code that reads these properties.
    /// An absent attribute gives null and an empty one gives "", two cases that readers must tell
    /// apart.
    /// </summary>
    public class РаспрНалСубРФТип
    {
        /// <summary>
        /// With no name given, XmlAttribute uses the property name as the attribute name. Renaming
        /// a property therefore silently changes which attribute it reads and leaves it null for
        /// existing documents.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        /// <summary>
        /// Kept as text, so leading zeros survive: "01" and "1" stay distinct values, unlike after
        /// a conversion to a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбРасч { get; set; }

        /// <summary>
        /// НалБазаОрг and НалБазаБезЛиквОП are read independently, and deserialization enforces no
        /// relation between them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаБезЛиквОП { get; set; }

        /// <summary>
        /// ДоляНалБаз and НалБазаДоля are separate attributes, with no link between them enforced
        /// here, so a document may carry either one without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляНалБаз { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБазаДоля { get; set; }

        /// <summary>
        /// СтавНалСубРФ stays text, so code that combines it with НалБазаДоля must parse both
        /// first. The result then depends on the culture used for parsing, since "13.5" and "13,5"
        /// are different strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСубРФ { get; set; }

        /// <summary>
        /// СумНал and СумНалП are independent strings, and this class computes neither from the
        /// other or from НалБазаДоля and СтавНалСубРФ.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалНачислСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВыплВнеРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНалП { get; set; }

        /// <summary>
        /// Both month fields are optional strings, and a missing attribute leaves the property
        /// null, not "0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МесАвПлат1КвСлед { get; set; }
    }

    /// <summary>
    /// Mixes attributes and child elements. The properties without an XML attribute (ДоходНПФ,
    /// ДоходНПФСтРеф, Расход and the rest) map to child elements named after the property, while
    /// СумПенсРез, ПроцДохРазмРез and НалБаза come from this element's own start tag. Each absent
    /// child leaves its property null.
    /// </summary>
    public class ФайлДокументПрибыльДохРасНалБазаНПФ
    {
        /// <summary>
        /// Code reading ДоходНПФ.ДоходНПФВс must test ДоходНПФ for null first. An empty
        /// &lt;ДоходНПФ/&gt; element instead gives an object whose strings are all null.
        /// </summary>
        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ ДоходНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПенсРез { get; set; }

        /// <summary>
        /// ДоходНПФСтРеф is a separate child element from ДоходНПФ, with its own type, and the two
        /// are never merged.
        /// </summary>
        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф ДоходНПФСтРеф { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФРасход Расход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцДохРазмРез { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав ОтчРазмРезУстав { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФПрибУб ПрибУб { get; set; }

        /// <summary>
        /// ВлЦБОргРын, ВлЦБОргНеРын and ДрИнвВлож use three classes with the same four attributes.
        /// Each child element is read into its own type, so a change to one class does not carry
        /// over to the others.
        /// </summary>
        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын ВлЦБОргРын { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын ВлЦБОргНеРын { get; set; }

        public ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож ДрИнвВлож { get; set; }

        /// <summary>
        /// This НалБаза belongs to the element itself and is read separately from the НалБаза
        /// attributes inside its child elements. The class does not derive it from them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }
    }

    /// <summary>
    /// For example, &lt;ВлЦБОргНеРын НалБаза="1000" СумУбПред="200"/&gt; gives НалБаза "1000",
    /// СумУбПред "200", and null for СумУбПриз and СумНеучУбыт.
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
    /// Has the same four attributes as ВлЦБОргНеРын, and an element with none of them yields an
    /// object whose four strings are null.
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
    /// ДоходНПФВс is read alongside its parts, and nothing here checks it against them: a total of
    /// "100" with parts "40" and "70" deserializes as given.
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцЦБЭм2007 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолУчДрОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцГосЦБУдНА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПроцМунЦБ2007НА { get; set; }

        /// <summary>
        /// Here ДрИнвВлож is a string attribute, while the enclosing НПФ class has a child element
        /// of the same name with its own type. The serializer treats the two as unrelated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДрИнвВлож { get; set; }
    }

    /// <summary>
    /// ПроцГосЦБ, ПроцЦБЭм2007 and ДрИнвВлож share names with attributes of ДоходНПФ, but each is
    /// read only from its own element, so the two sets never mix.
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

    /// <summary>
    /// For example, &lt;ДрИнвВлож СумУбПриз="0"/&gt; gives СумУбПриз "0" and null for the other
    /// three, so "0" and a missing value stay distinguishable.
    /// </summary>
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
    /// Attribute names must match the document exactly. Here the property is ПроцЦБ where the
    /// sibling income classes use ПроцГосЦБ, and each reads only the attribute of its own exact
    /// name.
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
    /// Paired values come in separate attributes, for example ПрибЦБРын and СумИсклПрибЦБРын, so
    /// any difference between them has to be worked out by the reader after parsing.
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
    /// РасходВс and its parts are raw strings, so a minus sign or spaces in the text survive
    /// unchanged until the reader parses them.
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
    /// ВидОпер is kept as text, so "1" and "01" are different values in any comparison. The
    /// remaining attributes are read the same way.
    /// </summary>
    public class ФайлДокументПрибыльНалБазОпОсоб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВыбытПогаш { get; set; }

        /// <summary>
        /// СумОтклМинЦ and СумОтклМаксЦ are separate attributes, and no ordering between them is
        /// enforced.
        /// </summary>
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

        /// <summary>
        /// НалБазаБезУбПред and НалБаза are separate attributes, and this class computes neither
        /// from the other or from the attributes between them.
        /// </summary>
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
    /// СтавНал arrives as text like every other attribute, so code using НалБаза and СтавНал
    /// together must parse both. "13" and "13.0" are different strings.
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
    /// Holds three repeated element kinds directly inside this element, with no wrapper. Each
    /// XmlElement array collects its own elements in document order, so two НалДохДив and one
    /// РеестрСумДив give arrays of length 2 and 1. How the kinds were interleaved in the document
    /// is not kept.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНА
    {
        /// <summary>
        /// Naming the element explicitly makes the XML name independent of the property name. The
        /// array has no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("НалДохДив")]
        public ФайлДокументПрибыльНалУдНАНалДохДив[] НалДохДив { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("НалДохЦБ")]
        public ФайлДокументПрибыльНалУдНАНалДохЦБ[] НалДохЦБ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("РеестрСумДив")]
        public ФайлДокументПрибыльНалУдНАРеестрСумДив[] РеестрСумДив { get; set; }
    }

    /// <summary>
    /// Mixes attributes with four optional child elements. ДивИОФЛНеРез, ДивРА, ДивНА and ДивНал
    /// have no XML attribute, so each maps to a child of that name and is null when the child is
    /// absent.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДив
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДив { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалПер { get; set; }

        /// <summary>
        /// ОтчетГод and НалПер are text, and leading zeros or surrounding spaces are kept exactly
        /// as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчетГод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивВсего { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивИОФЛНеРез ДивИОФЛНеРез { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивРА ДивРА { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивНА ДивНА { get; set; }

        public ФайлДокументПрибыльНалУдНАНалДохДивДивНал ДивНал { get; set; }

        /// <summary>
        /// НалИсчисл, НалДивПред and НалДивПосл are independent attributes, and nothing here
        /// relates НалИсчисл to the other two.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДивПосл { get; set; }
    }

    /// <summary>
    /// The digits in these property names are part of the attribute names, so ДивИсч5 reads only an
    /// attribute spelled exactly ДивИсч5.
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
    /// Has two attributes. When &lt;ДивНА&gt; is absent the parent's ДивНА is null, and when it is
    /// present without attributes both strings are null.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАНалДохДивДивНА
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНАдоРас { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНАдоРас0 { get; set; }
    }

    public class ФайлДокументПрибыльНалУдНАНалДохДивДивНал
    {
        /// <summary>
        /// ДивНалВс is read as given, and ДивНал9 and ДивНал0 are not summed into it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНалВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНал9 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДивНал0 { get; set; }
    }

    /// <summary>
    /// ДивРАВс is read next to the parts, and no sum over them is checked during deserialization.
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
    /// Uses the same attribute names as НалДохСтав apart from the ones it lacks, yet it is a
    /// separate type, so each repeated НалДохЦБ element is read into this class only.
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
    /// Each РеестрСумДив element holds one pair of strings, and the registry is the array of these
    /// in document order.
    /// </summary>
    public class ФайлДокументПрибыльНалУдНАРеестрСумДив
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДив { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// ТипНП comes from this element's start tag, while ДохРеал and ДохВнеРеал map to child
    /// elements of those names and stay null when missing.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал ДохРеал { get; set; }

        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал ДохВнеРеал { get; set; }
    }

    /// <summary>
    /// Has eight attributes, all optional text, and ВнеРеалДохВс is not checked against the other
    /// seven here.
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
    /// Has two nested elements, ВырРеал and ВырРеалЦБ, plus three attributes of its own.
    /// ВырРеалИтог is read as written, not built from the others.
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
        /// <summary>
        /// ВырРеалВс is read next to its parts and is not compared with them here.
        /// </summary>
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

    public class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ
    {
        /// <summary>
        /// ВырРеалЦБВс is read as written, and ОтклВырЦБМин and ОтклВырЦБРасч are neither
        /// subtracted from it nor added to it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВырРеалЦБВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБМин { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтклВырЦБРасч { get; set; }
    }

    /// <summary>
    /// Has four optional child elements under one ТипНП attribute. Each missing child leaves its
    /// property null, so readers must test every branch separately.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеал РасхРеал { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалСумАморт СумАморт { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхВнеРеал РасхВнеРеал { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалУбытПриравн УбытПриравн { get; set; }
    }

    /// <summary>
    /// Has seven independent attributes. РасхВнереалПрДО and РасхВнереалРзрв keep the lower-case р
    /// of their attribute names, unlike the capital Р in РасхВнеРеалВс, and must match the document
    /// exactly.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхВнеРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхВнеРеалВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхВнереалПрДО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхВнереалРзрв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРеалПравТр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЛиквОС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхШтраф { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхРынЦБДД { get; set; }
    }

    /// <summary>
    /// Attributes and the child elements ПрямРасхТорг and КосвРасх are declared in mixed order, and
    /// attributes come from the start tag whatever their position in the class.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрямРасхРеал { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг ПрямРасхТорг { get; set; }

        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалКосвРасх КосвРасх { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РеалИмущПрав { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПриобрРеалИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АктивРеалПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПриобРеалЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтклЦен { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОпер32 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытПрошОбсл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРеалАмИм { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРеалЗемУч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НадбПокПред { get; set; }

        /// <summary>
        /// РасхПризнИтого is an independent attribute, not a sum computed by the class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхПризнИтого { get; set; }
    }

    /// <summary>
    /// Has fifteen attributes, all strings. A document need not carry all of them, and each missing
    /// one reads null.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалКосвРасх
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КосвРасхВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Налоги { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхКапВл10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхКапВл30 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхТрудИнв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОргИнв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЗемУчВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЗемУчСрокНП { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЗемУч30пр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЗемУчСрокРас { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхЗемУчСрокАр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НИОКР { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НИОКРнеПолРез { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НИОКРПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НИОКРПерНеРез { get; set; }
    }

    /// <summary>
    /// Has two attributes. When &lt;ПрямРасхТорг&gt; is missing, the parent's ПрямРасхТорг property
    /// is null rather than an object with null strings.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрямРасхТоргВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РеалПокТов { get; set; }
    }

    /// <summary>
    /// МетодНачАморт is text among the other attributes and is read the same way, with no fixed set
    /// of values enforced here, unlike the enum-typed codes.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалСумАморт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАмортПерЛ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАмортПерНмАЛ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАмортПерН { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАмортПерНмАН { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МетодНачАморт { get; set; }
    }

    /// <summary>
    /// УбытПриравнВс is read as written, and УбытПрошПер and СумБезнадДолг are not checked against
    /// it here.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалУбытПриравн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытПриравнВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытПрошПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумБезнадДолг { get; set; }
    }

    /// <summary>
    /// Group-level attributes come from this element's start tag, and the repeated children are
    /// read separately. ОКАТО is text, so its leading zeros are kept.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчНалГруп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКАТО { get; set; }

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
        /// Each РасчНалУчГруп element inside РасчНалГруп becomes one item in document order, so
        /// three such elements give an array of three.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалУчГруп")]
        public ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп[] РасчНалУчГруп { get; set; }
    }

    /// <summary>
    /// Shares ОКАТО, НалБазаГр, ДоляНалБаз and other names with its parent, but each is read from
    /// the child's own start tag, and the parent's values are not copied down.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКАТО { get; set; }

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

        /// <summary>
        /// СтавНалСубРФ appears here on each child, while the parent has no attribute of that name
        /// and carries НалБазаДоляСтН instead.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалСубРФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНал { get; set; }
    }

    /// <summary>
    /// Most values are attributes of this element. ВыручРеалПТ, СтоимРеалПТ and УбытРеалПТ map to
    /// child elements and are null when those children are absent.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОпер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        /// <summary>
        /// КолОбРеалАИ and КолОбРеалАИУб are text as well, so "3" and "03" are different strings
        /// until parsed.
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
        /// The underscore is part of the attribute name, so ДохДоговДУИ and ДохДоговДУИ_ВнР are
        /// read from two different attributes.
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

        /// <summary>
        /// ВыручОп302Ит, РасхОп302Ит and УбытОп302 are three separate strings, and no difference is
        /// computed between them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручОп302Ит { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОп302Ит { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОп302 { get; set; }
    }

    /// <summary>
    /// ВыручРеалПТ and СтоимРеалПТ have the same two-attribute shape in separate classes, and each
    /// child element fills only its own type.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалПТДоСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВыручРеалПТПосСр { get; set; }
    }

    public class ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтоимРеалПТДоСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтоимРеалПТПосСр { get; set; }
    }

    /// <summary>
    /// Holds four independent strings. The digits in their names are part of the attribute names,
    /// which must match exactly.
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
    /// Totals are attributes of this element, and the repeated ОстУбытНачПерГод children are read
    /// into their own array. ОстУбытНачВс is not checked against them.
    /// </summary>
    public class ФайлДокументПрибыльРасчНалУбытУменНБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП { get; set; }

        /// <summary>
        /// ОстУбытНачВс and ОстУбытКонВс are separate attributes, and neither is derived from
        /// НалБаза or УбытУмНалБаза here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбытНачВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУмНалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбытКонВс { get; set; }

        /// <summary>
        /// Each ОстУбытНачПерГод child becomes one array item in document order. For example, two
        /// children give an array of two, whose ОстУбыт values are not summed here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ОстУбытНачПерГод")]
        public ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод[] ОстУбытНачПерГод { get; set; }
    }

    public class ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод
    {
        /// <summary>
        /// Год is text, kept exactly as written, leading zeros included.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Год { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОстУбыт { get; set; }
    }
}
