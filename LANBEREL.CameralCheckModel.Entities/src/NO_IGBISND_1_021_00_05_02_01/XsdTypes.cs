// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_IGBISND_1_021_00_05_02_01
{
    /// <summary>
    /// One shape shared by the five groups of ИзмКолОбПер that have no rows, so a change here
    /// reaches all five at once. Every value is an XML attribute kept as a string. An attribute
    /// missing from the document leaves its property null, and no number check happens while
    /// reading.
    /// </summary>
    public class ИзмКолОбТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбНачПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУстДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВыбПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУстПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВыбДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбКонПер { get; set; }
    }

    /// <summary>
    /// Shared by the five РасчНал groups other than РасчНалСтВс. It carries СтавНал, which
    /// РасчНалСтВс lacks. It lacks the КолОбУч_ attributes and the row list that only РасчНалСтВс
    /// has.
    /// </summary>
    public class РасчНалТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВсего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОб_369 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОб_370 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }
    }

    /// <summary>
    /// Seven text attributes and one child element. Values such as КНД or Период stay free text
    /// here, so an unexpected code is read without error, unlike a field mapped to an enum.
    /// </summary>
    public class ФайлДокумент
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КНД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчетГод { get; set; }

        /// <summary>
        /// With no XmlElement attribute, the child element takes the property name. When the
        /// document has no such element this stays null, so any reader must test it before going
        /// deeper.
        /// </summary>
        public ФайлДокументИгБизНД ИгБизНД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКорр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПоМесту { get; set; }
    }

    /// <summary>
    /// Each of the three sections is a separate optional child element and is null when absent.
    /// </summary>
    public class ФайлДокументИгБизНД
    {
        public ФайлДокументИгБизНДСумНалПУ СумНалПУ { get; set; }

        public ФайлДокументИгБизНДРасчНал РасчНал { get; set; }

        public ФайлДокументИгБизНДИзмКолОбПер ИзмКолОбПер { get; set; }
    }

    /// <summary>
    /// Only ИзмКолСтВс has its own type, because it also holds rows. The other five groups reuse
    /// ИзмКолОбТип and carry the same six attributes.
    /// </summary>
    public class ФайлДокументИгБизНДИзмКолОбПер
    {
        public ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВс ИзмКолСтВс { get; set; }

        public ИзмКолОбТип ИзмКолАвт { get; set; }

        public ИзмКолОбТип ИзмКолПЦТот { get; set; }

        public ИзмКолОбТип ИзмКолПЦБук { get; set; }

        public ИзмКолОбТип ИзмКолПрТот { get; set; }

        public ИзмКолОбТип ИзмКолПрБук { get; set; }
    }

    public class ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВс
    {
        /// <summary>
        /// XmlElement on an array means the ИзмКолСт elements sit directly inside ИзмКолСтВс with
        /// no wrapper element. Each element becomes one array entry, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ИзмКолСт")]
        public ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВсИзмКолСт[] ИзмКолСт { get; set; }

        /// <summary>
        /// These six attributes repeat ИзмКолОбТип one for one instead of inheriting them. A
        /// renamed or added attribute must be changed in both classes to keep the groups alike.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбНачПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУстДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВыбПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУстПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВыбДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбКонПер { get; set; }
    }

    /// <summary>
    /// One row of ИзмКолСтВс: КолПолей plus six counters whose names follow the group totals, with
    /// Ст in place of Об.
    /// </summary>
    public class ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВсИзмКолСт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПолей { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтНачПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтУстДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтВыбПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтУстПос15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтВыбДо15 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолСтКонПер { get; set; }
    }

    /// <summary>
    /// Same layout as ИзмКолОбПер: one group with rows in its own type, and five groups in the
    /// shared РасчНалТип.
    /// </summary>
    public class ФайлДокументИгБизНДРасчНал
    {
        public ФайлДокументИгБизНДРасчНалРасчНалСтВс РасчНалСтВс { get; set; }

        public РасчНалТип РасчНалАвт { get; set; }

        public РасчНалТип РасчНалПЦТот { get; set; }

        public РасчНалТип РасчНалПЦБук { get; set; }

        public РасчНалТип РасчНалПрТот { get; set; }

        public РасчНалТип РасчНалПрБук { get; set; }
    }

    public class ФайлДокументИгБизНДРасчНалРасчНалСтВс
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбВсего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОб_369 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОб_370 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУч_37012 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолОбУч_37034 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        /// <summary>
        /// Rows repeat directly inside РасчНалСтВс. Listing them after the attributes has no effect
        /// on reading, since attributes and elements are matched by name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалСт")]
        public ФайлДокументИгБизНДРасчНалРасчНалСтВсРасчНалСт[] РасчНалСт { get; set; }
    }

    /// <summary>
    /// One РасчНалСт row. All nine values are attributes read as text, so any sum against the group
    /// totals needs parsing first.
    /// </summary>
    public class ФайлДокументИгБизНДРасчНалРасчНалСтВсРасчНалСт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПолей { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНал_369 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СтавНалУч_37012 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПолВсего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПол_369 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПол_370 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПолУч_37012 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолПолУч_37034 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }
    }

    /// <summary>
    /// Three text attributes. КБК and ОКТМО keep their exact text, leading zeros included, because
    /// nothing here converts them to numbers.
    /// </summary>
    public class ФайлДокументИгБизНДСумНалПУ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалПУ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО { get; set; }
    }
}
