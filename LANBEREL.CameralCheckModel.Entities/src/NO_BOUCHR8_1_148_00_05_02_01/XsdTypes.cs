// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    /// <summary>
    /// Holds two СумБалК1Тип values read from the child elements НачГод and КонПер. Properties with
    /// no XML attribute map to child elements of the same name, and a child missing from the XML
    /// leaves its property null.
    /// </summary>
    public class БалансК1Тип
    {
        public СумБалК1Тип НачГод { get; set; }

        public СумБалК1Тип КонПер { get; set; }
    }

    /// <summary>
    /// Same pair as БалансК1Тип, but over СумБалТип, the four-column amount. It is the value type
    /// of every line in the НефинАктив tree and of ФайлДокументБалансАктив.Баланс.
    /// </summary>
    public class БалансТип
    {
        public СумБалТип НачГод { get; set; }

        public СумБалТип КонПер { get; set; }
    }

    /// <summary>
    /// НомСчетЗаб comes from an attribute of the element itself and Всего from a child element.
    /// Every ВПокДолгНД child is collected into the array in document order, with no wrapping
    /// element around the repeated items.
    /// </summary>
    public class ДолгНДТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчетЗаб { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокДолгНД")]
        public СправВпТип[] ВПокДолгНД { get; set; }
    }

    /// <summary>
    /// Shares the НомСчетЗаб attribute and the Всего line with ДолгНДТип, but has three fixed
    /// СправкаТип children in place of a repeated list.
    /// </summary>
    public class НагрПризТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчетЗаб { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип УсловОцен { get; set; }

        public СправкаТип СтоимПриобр { get; set; }
    }

    /// <summary>
    /// One repeated row inside a справка: НаимПок is kept as attribute text and the two amounts are
    /// СумСпрТип child elements. The ВПок… arrays of many classes below are made of these rows.
    /// </summary>
    public class СправВпТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимПок { get; set; }

        public СумСпрТип НачГод { get; set; }

        public СумСпрТип КонПер { get; set; }
    }

    /// <summary>
    /// Same shape as СправВпТип, with the НомСчетЗаб attribute in place of НаимПок.
    /// </summary>
    public class СправкаНТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчетЗаб { get; set; }

        public СумСпрТип НачГод { get; set; }

        public СумСпрТип КонПер { get; set; }
    }

    /// <summary>
    /// The amounts stay strings, so a missing attribute reads as null and text such as "1250.00" is
    /// neither parsed nor checked during deserialization. Any conversion to numbers is left to the
    /// code that reads them.
    /// </summary>
    public class СумБалК1Тип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятОказУсл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Итого { get; set; }
    }

    /// <summary>
    /// Same shape as СумБалК1Тип, with СрВремРасп in place of ДеятОказУсл.
    /// </summary>
    public class СумБалК2Тип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СрВремРасп { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Итого { get; set; }
    }

    /// <summary>
    /// Four attribute columns read as text. Nothing in these classes ties Итого to the other three,
    /// so a file whose Итого differs from their sum still loads.
    /// </summary>
    public class СумБалТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятЦелСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятОказУсл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СрВремРасп { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Итого { get; set; }
    }

    /// <summary>
    /// XmlEnum binds only the exact attribute text "5.02" to Item502; any other text makes
    /// XmlSerializer throw InvalidOperationException while reading the file.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.02")] Item502,
    }

    /// <summary>
    /// Top of the balance body: Актив, Пассив and СпрИмущОбЗС are child elements, each left null
    /// when absent from the XML.
    /// </summary>
    public class ФайлДокументБаланс
    {
        public ФайлДокументБалансАктив Актив { get; set; }

        public ФайлДокументБалансПассив Пассив { get; set; }

        public ФайлДокументБалансСпрИмущОбЗС СпрИмущОбЗС { get; set; }
    }

    /// <summary>
    /// Баланс is a single БалансТип line, while ФинАктив and НефинАктив are groups of lines.
    /// </summary>
    public class ФайлДокументБалансАктив
    {
        public ФайлДокументБалансАктивФинАктив ФинАктив { get; set; }

        public БалансТип Баланс { get; set; }

        public ФайлДокументБалансАктивНефинАктив НефинАктив { get; set; }
    }

    /// <summary>
    /// Mixes grouped lines, each a class holding a Всего line plus a breakdown, with the single
    /// БалансТип lines НеПроизвАкт, ИзгГотовПрод and Итого.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктив
    {
        public ФайлДокументБалансАктивНефинАктивОстатОС ОстатОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивБалансОС БалансОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивВложНеФинАкт ВложНеФинАкт { get; set; }

        public ФайлДокументБалансАктивНефинАктивАмортНмА АмортНмА { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеМатАктОС НеМатАктОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеФинАктП НеФинАктП { get; set; }

        public ФайлДокументБалансАктивНефинАктивАмортОС АмортОС { get; set; }

        public БалансТип НеПроизвАкт { get; set; }

        public БалансТип ИзгГотовПрод { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеМатАктБС НеМатАктБС { get; set; }

        public ФайлДокументБалансАктивНефинАктивМатЗапас МатЗапас { get; set; }

        public БалансТип Итого { get; set; }
    }

    /// <summary>
    /// Like ФайлДокументБалансАктивНефинАктивАмортОС, but with no НедИмущУчр line.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивАмортНмА
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Всего plus four breakdown lines, the same property set as БалансОС and ОстатОС.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивАмортОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивБалансОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Element names bind by exact, case-sensitive match, so НеДИмущУчр here and НедИмущУчр in
    /// ОстатОС, БалансОС and АмортОС are different elements. Renaming a property changes which
    /// element it reads.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивВложНеФинАкт
    {
        public БалансТип Всего { get; set; }

        public БалансТип НеДИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Only Всего and ОЦДИмущУчр, with no further breakdown.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивМатЗапас
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивНеМатАктБС
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// The breakdown line here is ОЦИмущУчр, without the Д its siblings use, and it binds only to
    /// an element spelled that way.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивНеМатАктОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Every breakdown name carries a trailing П, so these properties bind to elements distinct
    /// from the like-named lines of the other groups.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивНеФинАктП
    {
        public БалансТип Всего { get; set; }

        public БалансТип НеДИмущУчрП { get; set; }

        public БалансТип ОЦДИмущУчрП { get; set; }

        public БалансТип ИнДИмущУчрП { get; set; }

        public БалансТип ПрЛизингП { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивОстатОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Opens the СпрИмущОбЗС groups that share one layout: a НомСчет attribute, a Всего total, and
    /// a repeated list of СправВпТип rows under a group-specific element name.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокБлСтрОтч")]
        public СправВпТип[] ВПокБлСтрОтч { get; set; }
    }

    /// <summary>
    /// Carries Всего, Расходы and ИстФинДефСр as fixed СправкаТип lines and has no repeated rows.
    /// ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр has the same lines plus Доходы.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип Расходы { get; set; }

        public СправкаТип ИстФинДефСр { get; set; }
    }

    /// <summary>
    /// Same eight fixed СправкаТип lines as ИмущВозмПольз and ИмущДовУпр. The three differ only in
    /// the element name of their repeated rows, so rows of one group never land in another.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокИмущБП")]
        public СправВпТип[] ВПокИмущБП { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокИмущВП")]
        public СправВпТип[] ВПокИмущВП { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСИмущДовУпр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокИмущДовУпр")]
        public СправВпТип[] ВПокИмущДовУпр { get; set; }
    }

    /// <summary>
    /// Four fixed lines plus repeated ВПокИмППольз rows; the fixed lines differ from the eight of
    /// ИмущВозмПольз.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИмущПолПольз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип Недвиж { get; set; }

        public СправкаТип НедвижНепр { get; set; }

        public СправкаТип Движ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокИмППольз")]
        public СправВпТип[] ВПокИмППольз { get; set; }
    }

    /// <summary>
    /// Five fixed lines and no repeated rows.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИспОбяз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип БанкГарант { get; set; }

        public СправкаТип Поручит { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип Задаток { get; set; }

        public СправкаТип Залог { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип ЦенДвИмущОС { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ЦенДвИмущМЗ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокМатЦенОЦС")]
        public СправВпТип[] ВПокМатЦенОЦС { get; set; }
    }

    /// <summary>
    /// Reduced to НомСчет, Всего and repeated rows, the same layout as БланкСтрОтч, ПериодИзд and
    /// СпецНИРДог.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСМатЦенХран
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокМатЦенХр")]
        public СправВпТип[] ВПокМатЦенХр { get; set; }
    }

    /// <summary>
    /// Like МатЦенОплЦС, but with ОсЦенДИмущОС and ОсЦенДИмущМЗ in place of ЦенДвИмущОС and
    /// ЦенДвИмущМЗ.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокМатЦенЦС")]
        public СправВпТип[] ВПокМатЦенЦС { get; set; }
    }

    /// <summary>
    /// XML attributes are unordered, so declaring НомСчет after ОсЦенДИмущ and ИнДИмущ changes
    /// nothing in how it is read.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл
    {
        public СправкаТип ОсЦенДИмущ { get; set; }

        public СправкаТип ИнДИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокОС3000Э")]
        public СправВпТип[] ВПокОС3000Э { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСПериодИзд
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокПериодИзд")]
        public СправВпТип[] ВПокПериодИзд { get; set; }
    }

    /// <summary>
    /// The only group here without a НомСчет attribute.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр
    {
        public СправкаТип Доходы { get; set; }

        public СправкаТип Расходы { get; set; }

        public СправкаТип ИстФинДефСр { get; set; }

        public СправкаТип Всего { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗССпецНИРДог
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчет { get; set; }

        public СправкаТип Всего { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВПокСпецНИРДог")]
        public СправВпТип[] ВПокСпецНИРДог { get; set; }
    }

    public enum ФайлДокументКНД
    {
    }

    public enum ФайлДокументОКЕИ
    {
    }

    public class ФайлДокументПодписант
    {
    }
}
