// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO3_1_090_00_05_02_01
{
    /// <summary>
    /// Keeps the ДенСрИнв object it is given in a readonly field; it holds the same reference, not
    /// a copy, and stores null unchecked.
    /// </summary>
    public class Лист2
    {
        private readonly ФайлДокументДвижДенКОДенСрИнв _data;

        public Лист2(ФайлДокументДвижДенКОДенСрИнв data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Same shape as Лист2 but over the ДенСрФин section; the field cannot change after the
    /// constructor returns.
    /// </summary>
    public class Лист3
    {
        private readonly ФайлДокументДвижДенКОДенСрФин _data;

        public Лист3(ФайлДокументДвижДенКОДенСрФин data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Keeps the whole ДвижДенКО element rather than one section, so the held object reaches
    /// ДенСрОпер, ДенСрИнв and ДенСрФин alike.
    /// </summary>
    public class Лист4
    {
        private readonly ФайлДокументДвижДенКО _data;

        public Лист4(ФайлДокументДвижДенКО data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Where it is used as an XML value, only the text "5.02" maps, to Item502; any other text
    /// makes deserialization throw.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.02")] Item502,
    }

    /// <summary>
    /// Neither this class nor those below carry XmlRoot or XmlType, so each property maps to a
    /// child element named after it, in the empty namespace.
    /// </summary>
    public class ФайлДокумент
    {
        /// <summary>
        /// ДвижДенКО is the only child read; any other child of this element is skipped without
        /// error.
        /// </summary>
        public ФайлДокументДвижДенКО ДвижДенКО { get; set; }
    }

    /// <summary>
    /// All three sections are optional: an absent element leaves its property null.
    /// </summary>
    public class ФайлДокументДвижДенКО
    {
        public ФайлДокументДвижДенКОДенСрОпер ДенСрОпер { get; set; }

        public ФайлДокументДвижДенКОДенСрИнв ДенСрИнв { get; set; }

        public ФайлДокументДвижДенКОДенСрФин ДенСрФин { get; set; }
    }

    /// <summary>
    /// Declares no members, so a ДенСрИнв element is accepted but every attribute and child inside
    /// it is skipped on read.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрИнв
    {
    }

    /// <summary>
    /// The totals ДенСрОперИтОтч and ДенСрОперИтПред sit as attributes beside the breakdowns
    /// ДСОДоИзм and ДСОРост; no code here checks that the totals match their parts.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОпер
    {
        /// <summary>
        /// ДСОДоИзм and ДСОРост are read as single elements, each with its own totals.
        /// </summary>
        public ФайлДокументДвижДенКОДенСрОперДСОДоИзм ДСОДоИзм { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРост ДСОРост { get; set; }

        /// <summary>
        /// Example: &lt;ДенСрОпер ДенСрОперИтОтч="1200"/&gt; gives ДенСрОперИтОтч "1200",
        /// ДенСрОперИтПред null and both breakdown properties null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДенСрОперИтОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДенСрОперИтПред { get; set; }
    }

    /// <summary>
    /// Holds the totals ДСОДоИзмВс and ДСОДоИзмВсПр and ten optional single rows, each a separate
    /// class with its own СумОтч and СумОтчПр pair.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзм
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДСОДоИзмВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДСОДоИзмВсПр { get; set; }

        /// <summary>
        /// Each row property reads one child element of the same name; a row missing from the file
        /// leaves its property null.
        /// </summary>
        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмПроцПолуч ПроцПолуч { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмПроцУпл ПроцУпл { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмКомисПолуч КомисПолуч { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмКомисУпл КомисУпл { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохФАПрод ДохФАПрод { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохЦБПогаш ДохЦБПогаш { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохОпВалют ДохОпВалют { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохОпПроч ДохОпПроч { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмРасхОпер РасхОпер { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОДоИзмРасхНалПриб РасхНалПриб { get; set; }
    }

    /// <summary>
    /// As in every leaf row here, an empty attribute gives an empty string and a missing one gives
    /// null, so a reader must tell the two apart before parsing.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохОпВалют
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохОпПроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// Has the same two attributes as its sibling rows, yet it is a distinct class, so values move
    /// between rows only by copying each property.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохФАПрод
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмДохЦБПогаш
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// СумОтч and СумОтчПр are independent: one may be present while the other is null.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмКомисПолуч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмКомисУпл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмПроцПолуч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмПроцУпл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// Its attributes are text; a value like "-350" keeps its sign only as a character until a
    /// reader parses it.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмРасхНалПриб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОДоИзмРасхОпер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// Counterpart of ДСОДоИзм for ДСОРост: the totals ДСОРостВс and ДСОРостВсПр plus ten optional
    /// single rows of the same two-attribute shape.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОРост
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДСОРостВс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДСОРостВсПр { get; set; }

        /// <summary>
        /// A check summing these ten rows must skip null rows and null attributes; for example,
        /// rows of "100" and "50" with the rest absent give 150.
        /// </summary>
        public ФайлДокументДвижДенКОДенСрОперДСОРостРостРезСчет РостРезСчет { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостВложЦБ РостВложЦБ { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостСсудДолг РостСсудДолг { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостАктивПр РостАктивПр { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостСредБанкР РостСредБанкР { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостСредКОДр РостСредКОДр { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостСредНКО РостСредНКО { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостФинОбяз РостФинОбяз { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостДолгОбяз РостДолгОбяз { get; set; }

        public ФайлДокументДвижДенКОДенСрОперДСОРостРостОбязПроч РостОбязПроч { get; set; }
    }

    /// <summary>
    /// The order in which the two attributes are declared has no effect, since the serializer
    /// matches attributes by name.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостАктивПр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостВложЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостДолгОбяз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостОбязПроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостРезСчет
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостСредБанкР
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостСредКОДр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостСредНКО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостСсудДолг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// Last of the ten ДСОРост rows; like the others it holds text only, and no type constraint
    /// stops a non-numeric value from being read.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрОперДСОРостРостФинОбяз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтчПр { get; set; }
    }

    /// <summary>
    /// Declares no members, like ДенСрИнв: the ДенСрФин element is accepted but its content is not
    /// read, so the object a Лист3 keeps holds no values.
    /// </summary>
    public class ФайлДокументДвижДенКОДенСрФин
    {
    }
}
