/*
 * Defines, for XmlSerializer, the shape of an XML document rooted at Файл. Attributes come from
 * XmlAttribute properties, child elements come from the others, and child elements are written in
 * the order the properties are declared. Документ carries the КНД enum, the СвСчФакт header with
 * seller, buyer, consignor and consignee blocks, the ТаблСчФакт rows with their totals, and a
 * Подписант. Several properties typed object use XmlElement lists, so the element name chooses the
 * runtime class on read and the runtime class chooses the name on write. Decimal attributes use
 * the XmlSerializer Specified pattern, and single-member enums pin ВерсФорм and КНД to one fixed
 * text.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        [XmlAttribute]
        public string ВерсПрог { get; set; }

        /// <summary>
        /// An enum attribute is always written because it cannot be null. ФайлВерсФорм has one
        /// member, so even an unset property writes that member's XmlEnum text. Reading any other
        /// text throws InvalidOperationException, which means this model only accepts documents of
        /// its own form.
        /// </summary>
        [XmlAttribute]
        public ФайлВерсФорм ВерсФорм { get; set; }

        public ФайлСвУчДокОбор СвУчДокОбор { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// Follows the same rule as ВерсФорм. The default, and only, member is written even if
        /// never assigned, and any other КНД text in the input fails deserialization.
        /// </summary>
        [XmlAttribute]
        public ФайлДокументКНД КНД { get; set; }

        public ФайлДокументСвСчФакт СвСчФакт { get; set; }

        public ФайлДокументТаблСчФакт ТаблСчФакт { get; set; }

        public ФайлДокументПодписант Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
        /// <summary>
        /// The element name picks the class: ИП reads as ФайлДокументПодписантИП and ЮЛ reads as
        /// ФайлДокументПодписантЮЛ. On write, Item must be one of those two types or null, because
        /// any other object makes Serialize throw InvalidOperationException.
        /// </summary>
        [XmlElement("ИП", typeof(ФайлДокументПодписантИП))]
        [XmlElement("ЮЛ", typeof(ФайлДокументПодписантЮЛ))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписантИП
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }

        [XmlAttribute]
        public string СвГосРегИП { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    public class ФИОТип
    {
        [XmlAttribute]
        public string Фамилия { get; set; }

        [XmlAttribute]
        public string Имя { get; set; }

        [XmlAttribute]
        public string Отчество { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписантЮЛ
    {
        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string Должн { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблСчФакт
    {
        /// <summary>
        /// Each row is a separate СведТов element directly under ТаблСчФакт, with no wrapper
        /// element. A null array writes no rows.
        /// </summary>
        [XmlElement("СведТов")]
        public ФайлДокументТаблСчФактСведТов[] СведТов { get; set; }

        public ФайлДокументТаблСчФактВсегоОпл ВсегоОпл { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблСчФактВсегоОпл
    {
        [XmlAttribute]
        public decimal СтТовБезНДСВсего { get; set; }

        /// <summary>
        /// The total is written only when this flag is true. On read, the serializer sets the flag
        /// to true if the attribute is present. If the attribute is absent, the value stays 0 and
        /// the flag stays false, and the flag is the only way to tell a real zero from a missing
        /// total.
        /// </summary>
        [XmlIgnore]
        public bool СтТовБезНДСВсегоSpecified { get; set; }

        /// <summary>
        /// This property has no Specified partner, so it is always written, as 0 when never set.
        /// Decimal text is parsed culture-invariantly, so "1180.50" reads as 1180.50m while
        /// "1180,50" makes Deserialize throw.
        /// </summary>
        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }

        public СумНДСТип СумНалВсего { get; set; }
    }

    [Serializable]
    public class СумНДСТип
    {
        /// <summary>
        /// Held as a string, so this amount is not parsed as a number and is kept exactly as
        /// written, unlike the decimal totals next to it.
        /// </summary>
        [XmlAttribute]
        public string СумНДС { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблСчФактСведТов
    {
        [XmlAttribute]
        public string НомСтр { get; set; }

        [XmlAttribute]
        public string НаимТов { get; set; }

        [XmlAttribute]
        public string ОКЕИ_Тов { get; set; }

        [XmlAttribute]
        public decimal КолТов { get; set; }

        /// <summary>
        /// For example, КолТов = 2.5m with КолТовSpecified = true writes КолТов="2.5". The same
        /// value with the flag false omits the attribute entirely, and callers must set the flag
        /// whenever they set the quantity.
        /// </summary>
        [XmlIgnore]
        public bool КолТовSpecified { get; set; }

        [XmlAttribute]
        public decimal ЦенаТов { get; set; }

        [XmlIgnore]
        public bool ЦенаТовSpecified { get; set; }

        [XmlAttribute]
        public decimal СтТовБезНДС { get; set; }

        [XmlIgnore]
        public bool СтТовБезНДСSpecified { get; set; }

        /// <summary>
        /// This is the only row amount without a Specified flag, so every row carries it, writing 0
        /// if it was never assigned.
        /// </summary>
        [XmlAttribute]
        public decimal СтТовУчНал { get; set; }

        [XmlAttribute]
        public string ИнфПолСтр { get; set; }

        public СумАкцизТип Акциз { get; set; }

        public ФайлДокументТаблСчФактСведТовНалСт НалСт { get; set; }

        public СумНДСТип СумНал { get; set; }

        /// <summary>
        /// КодПроисх and НомерТД each repeat as plain text elements inside the row, one element per
        /// array item, in array order.
        /// </summary>
        [XmlElement("КодПроисх")]
        public string[] КодПроисх { get; set; }

        [XmlElement("НомерТД")]
        public string[] НомерТД { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблСчФактСведТовНалСт
    {
        /// <summary>
        /// Read through the XmlEnum texts, so НалСтВел="18/118" gives Item18118 and НалСтВел="без
        /// НДС" gives безНДС. An unlisted text throws InvalidOperationException. Because there is
        /// no Specified flag, the attribute is always written, as Item0's text when unset.
        /// </summary>
        [XmlAttribute]
        public ФайлДокументТаблСчФактСведТовНалСтНалСтВел НалСтВел { get; set; }

        /// <summary>
        /// This enum has no XmlEnum mappings, so the member names процент, дробь and текст are the
        /// attribute texts themselves. The attribute is always written and defaults to процент.
        /// </summary>
        [XmlAttribute]
        public ФайлДокументТаблСчФактСведТовНалСтНалСтТип НалСтТип { get; set; }
    }

    [Serializable]
    public class СумАкцизТип
    {
        [XmlAttribute]
        public string СумАкциз { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФакт
    {
        [XmlAttribute]
        public string НомерСчФ { get; set; }

        /// <summary>
        /// ДатаСчФ and КодОКВ are raw strings with no date or code validation.
        /// </summary>
        [XmlAttribute]
        public string ДатаСчФ { get; set; }

        [XmlAttribute]
        public string КодОКВ { get; set; }

        public ФайлДокументСвСчФактИспрСчФ ИспрСчФ { get; set; }

        public СвПродПокТип СвПрод { get; set; }

        public ФайлДокументСвСчФактГрузОт ГрузОт { get; set; }

        public СвГрузОтпрПолТип ГрузПолуч { get; set; }

        /// <summary>
        /// Zero or more СвПРД elements repeat directly inside СвСчФакт, one per array item.
        /// </summary>
        [XmlElement("СвПРД")]
        public ФайлДокументСвСчФактСвПРД[] СвПРД { get; set; }

        public СвПродПокТип СвПокуп { get; set; }

        public ФайлДокументСвСчФактИнфПол ИнфПол { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФактИнфПол
    {
        [XmlAttribute]
        public string ТекстИнф { get; set; }

        [XmlAttribute]
        public string ИдФайлИнфПол { get; set; }
    }

    [Serializable]
    public class СвПродПокТип
    {
        public СвПродПокТипИдСв ИдСв { get; set; }

        public АдресТип Адрес { get; set; }
    }

    [Serializable]
    public class АдресТип
    {
        /// <summary>
        /// The name of the address element decides the class: АдрИно gives АдрИноТип and АдрРФ
        /// gives АдрРФТип. So each АдресТип holds exactly one form, or none when Item is null.
        /// </summary>
        [XmlElement("АдрИно", typeof(АдрИноТип))]
        [XmlElement("АдрРФ", typeof(АдрРФТип))]
        public object Item { get; set; }
    }

    [Serializable]
    public class АдрРФТип
    {
        [XmlAttribute]
        public string Индекс { get; set; }

        [XmlAttribute]
        public string КодРегион { get; set; }

        [XmlAttribute]
        public string Район { get; set; }

        [XmlAttribute]
        public string Город { get; set; }

        [XmlAttribute]
        public string НаселПункт { get; set; }

        [XmlAttribute]
        public string Улица { get; set; }

        [XmlAttribute]
        public string Дом { get; set; }

        [XmlAttribute]
        public string Корпус { get; set; }

        [XmlAttribute]
        public string Кварт { get; set; }
    }

    [Serializable]
    public class АдрИноТип
    {
        [XmlAttribute]
        public string КодСтр { get; set; }

        [XmlAttribute]
        public string АдрТекст { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСв
    {
        /// <summary>
        /// СвФЛ reads as СвПродПокТипИдСвСвФЛ and СвЮЛ reads as СвПродПокТипИдСвСвЮЛ. Code reading
        /// a party has to test the runtime type of Item to know which it got.
        /// </summary>
        [XmlElement("СвФЛ", typeof(СвПродПокТипИдСвСвФЛ))]
        [XmlElement("СвЮЛ", typeof(СвПродПокТипИдСвСвЮЛ))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСвСвЮЛ
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }

        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string КПП { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСвСвФЛ
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИОИП { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФактСвПРД
    {
        [XmlAttribute]
        public string НомерПРД { get; set; }

        [XmlAttribute]
        public string ДатаПРД { get; set; }
    }

    [Serializable]
    public class СвГрузОтпрПолТип
    {
        public СвГрузОтпрПолТипНаимГОП НаимГОП { get; set; }

        public АдресТип Адрес { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвГрузОтпрПолТипНаимГОП
    {
        /// <summary>
        /// Here one choice is a plain string. НаимОрг yields its element text as a string, while
        /// ФИОИП yields a ФИОТип, and an `is string` test separates the two.
        /// </summary>
        [XmlElement("НаимОрг", typeof(string))]
        [XmlElement("ФИОИП", typeof(ФИОТип))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФактГрузОт
    {
        /// <summary>
        /// The ОнЖе choice maps to an enum rather than a class, so the ОнЖе element's text must
        /// match one of that enum's texts, or reading fails.
        /// </summary>
        [XmlElement("ГрузОтпр", typeof(СвГрузОтпрПолТип))]
        [XmlElement("ОнЖе", typeof(ФайлДокументСвСчФактГрузОтОнЖе))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФактИспрСчФ
    {
        [XmlAttribute]
        public string НомИспрСчФ { get; set; }

        [XmlAttribute]
        public string ДатаИспрСчФ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОбор
    {
        [XmlAttribute]
        public string ИдОтпр { get; set; }

        [XmlAttribute]
        public string ИдПок { get; set; }

        public ФайлСвУчДокОборСвОЭДОтпр СвОЭДОтпр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОборСвОЭДОтпр
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }

        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string ИдЭДО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументТаблСчФактСведТовНалСтНалСтТип
    {
        процент,

        дробь,

        текст
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументТаблСчФактСведТовНалСтНалСтВел
    {
        [XmlEnum("0")]
        Item0,

        [XmlEnum("10")]
        Item10,

        [XmlEnum("18")]
        Item18,

        [XmlEnum("20")]
        Item20,

        [XmlEnum("10/110")]
        Item10110,

        [XmlEnum("18/118")]
        Item18118,

        [XmlEnum("без НДС")]
        безНДС
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументСвСчФактГрузОтОнЖе
    {
        [XmlEnum("он же")]
        Item,
        он_же
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКНД
    {
        [XmlEnum("1115101")]
        Item
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("5.01")]
        Item
    }
}
