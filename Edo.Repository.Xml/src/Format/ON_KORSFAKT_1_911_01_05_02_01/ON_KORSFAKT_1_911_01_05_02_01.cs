/*
 * Maps a document with a line-item table for XmlSerializer. The root Файл carries ИдФайл, ВерсПрог
 * and ВерсФорм as attributes, followed by the СвУчДокОбор and Документ elements in that order.
 * Документ nests the СвКСчФ header with СвПрод and СвПокуп, the ТаблКСчФ table of СведТов rows
 * with their totals, and one Подписант. Optional decimals pair with bool Specified flags that
 * XmlSerializer both reads on write and sets on read. Coded attributes are enums whose XmlEnum
 * texts are the only values accepted.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01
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
        /// A value type with one member, so ВерсФорм is always emitted as "5.02". Reading any other
        /// text throws an InvalidOperationException.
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
        /// Likewise fixed: КНД always writes "1115108", and a document carrying any other КНД is
        /// rejected on read.
        /// </summary>
        [XmlAttribute]
        public ФайлДокументКНД КНД { get; set; }

        public ФайлДокументСвКСчФ СвКСчФ { get; set; }

        public ФайлДокументТаблКСчФ ТаблКСчФ { get; set; }

        public ФайлДокументПодписант Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
        /// <summary>
        /// &lt;ИП&gt; deserializes into ФайлДокументПодписантИП and &lt;ЮЛ&gt; into
        /// ФайлДокументПодписантЮЛ. When writing, the runtime type of Item picks the tag, an
        /// unlisted type throws, and null leaves &lt;Подписант&gt; empty.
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

    /// <summary>
    /// Has no XmlType attribute, so this is a named schema type reused by both signer classes and
    /// by ФИОИП.
    /// </summary>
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
    public class ФайлДокументТаблКСчФ
    {
        /// <summary>
        /// No container element: every array entry becomes its own &lt;СведТов&gt; directly under
        /// ТаблКСчФ, in array order, followed by ВсегоУвел and ВсегоУм.
        /// </summary>
        [XmlElement("СведТов")]
        public ФайлДокументТаблКСчФСведТов[] СведТов { get; set; }

        public ФайлДокументТаблКСчФВсегоУвел ВсегоУвел { get; set; }

        public ФайлДокументТаблКСчФВсегоУм ВсегоУм { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблКСчФВсегоУм
    {
        /// <summary>
        /// This attribute appears only when СтТовБезНДСВсегоSpecified is true, so setting the value
        /// without the flag produces no attribute.
        /// </summary>
        [XmlAttribute]
        public decimal СтТовБезНДСВсего { get; set; }

        /// <summary>
        /// Marked XmlIgnore, so it is never written itself. The serializer reads it to gate the
        /// paired attribute and sets it to true when that attribute is read.
        /// </summary>
        [XmlIgnore]
        public bool СтТовБезНДСВсегоSpecified { get; set; }

        /// <summary>
        /// Lacks a Specified flag, so it is written unconditionally, as "0" if never assigned.
        /// </summary>
        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }

        public СумНДСТип СумНал { get; set; }
    }

    [Serializable]
    public class СумНДСТип
    {
        /// <summary>
        /// Kept as a string, so the amount is carried as text with no decimal parsing or
        /// formatting.
        /// </summary>
        [XmlAttribute]
        public string СумНДС { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблКСчФВсегоУвел
    {
        /// <summary>
        /// Same flag rule: with the flag set, 250.5m is written as "250.5", using XmlConvert's
        /// invariant format with a dot separator; with the flag false the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public decimal СтТовБезНДСВсего { get; set; }

        [XmlIgnore]
        public bool СтТовБезНДСВсегоSpecified { get; set; }

        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }

        public СумНДСТип СумНал { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблКСчФСведТов
    {
        [XmlAttribute]
        public string НомСтр { get; set; }

        [XmlAttribute]
        public string НаимТов { get; set; }

        [XmlAttribute]
        public string ОКЕИ_ТовДо { get; set; }

        [XmlAttribute]
        public string ОКЕИ_ТовПосле { get; set; }

        /// <summary>
        /// Each of КолТовДо, КолТовПосле, ЦенаТовДо and ЦенаТовПосле is emitted only when its own
        /// Specified flag is true. For example, ЦенаТовПосле = 99.90m with ЦенаТовПослеSpecified =
        /// true writes ЦенаТовПосле="99.90".
        /// </summary>
        [XmlAttribute]
        public decimal КолТовДо { get; set; }

        [XmlIgnore]
        public bool КолТовДоSpecified { get; set; }

        [XmlAttribute]
        public decimal КолТовПосле { get; set; }

        [XmlIgnore]
        public bool КолТовПослеSpecified { get; set; }

        [XmlAttribute]
        public decimal ЦенаТовДо { get; set; }

        [XmlIgnore]
        public bool ЦенаТовДоSpecified { get; set; }

        [XmlAttribute]
        public decimal ЦенаТовПосле { get; set; }

        [XmlIgnore]
        public bool ЦенаТовПослеSpecified { get; set; }

        [XmlAttribute]
        public string ИнфПолСтр { get; set; }

        /// <summary>
        /// The child elements from here on are written in declaration order, and a null one is
        /// simply left out.
        /// </summary>
        public СтоимТип СтТовБезНДС { get; set; }

        public СумАкцизТип АкцизДо { get; set; }

        public СумАкцизТип АкцизПосле { get; set; }

        /// <summary>
        /// Wraps one decimal whose element name, СумУвел or СумУм, is set by ItemElementName on
        /// РазнСумНалТип.
        /// </summary>
        public РазнСумНалТип АкцизРазн { get; set; }

        /// <summary>
        /// The two rate elements use distinct classes and distinct enums with the same members, so
        /// values move between them only by cast or by name.
        /// </summary>
        public ФайлДокументТаблКСчФСведТовНалСтДо НалСтДо { get; set; }

        public ФайлДокументТаблКСчФСведТовНалСтПосле НалСтПосле { get; set; }

        public СумНДСТип СумНалДо { get; set; }

        public СумНДСТип СумНалПосле { get; set; }

        public РазнСумНалТип СумНалРазн { get; set; }

        public СтоимТип СтТовУчНал { get; set; }
    }

    [Serializable]
    public class СтоимТип
    {
        /// <summary>
        /// Has no Specified flag, like СтоимПослеИзм, so both are always written, as "0" when
        /// unset.
        /// </summary>
        [XmlAttribute]
        public decimal СтоимДоИзм { get; set; }

        [XmlAttribute]
        public decimal СтоимПослеИзм { get; set; }

        /// <summary>
        /// Emitted only when СтоимУвелSpecified is true, and СтоимУм only with its own flag.
        /// Nothing stops both flags being set, in which case both attributes appear.
        /// </summary>
        [XmlAttribute]
        public decimal СтоимУвел { get; set; }

        [XmlIgnore]
        public bool СтоимУвелSpecified { get; set; }

        [XmlAttribute]
        public decimal СтоимУм { get; set; }

        [XmlIgnore]
        public bool СтоимУмSpecified { get; set; }
    }

    [Serializable]
    public class РазнСумНалТип
    {
        /// <summary>
        /// Both element choices hold a decimal, so the element name comes from ItemElementName
        /// rather than from the value's type. Item = 45m with ItemElementName = СумУвел writes
        /// &lt;СумУвел&gt;45&lt;/СумУвел&gt;. Reading &lt;СумУм&gt; sets ItemElementName to СумУм.
        /// </summary>
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("СумУвел", typeof(decimal))]
        [XmlElement("СумУм", typeof(decimal))]
        public decimal Item { get; set; }

        /// <summary>
        /// Its default is the first enum member, СумУвел, so leaving it untouched always produces
        /// &lt;СумУвел&gt;.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблКСчФСведТовНалСтПосле
    {
        /// <summary>
        /// No Specified flag, so both enum attributes always appear: the defaults write
        /// НалСтВел="0" and НалСтТип="процент".
        /// </summary>
        [XmlAttribute]
        public ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел НалСтВел { get; set; }

        [XmlAttribute]
        public ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип НалСтТип { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументТаблКСчФСведТовНалСтДо
    {
        [XmlAttribute]
        public ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел НалСтВел { get; set; }

        [XmlAttribute]
        public ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип НалСтТип { get; set; }
    }

    [Serializable]
    public class СумАкцизТип
    {
        [XmlAttribute]
        public string СумАкциз { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвКСчФ
    {
        /// <summary>
        /// All header values are strings, so dates and numbers are written exactly as assigned and
        /// are not validated on read.
        /// </summary>
        [XmlAttribute]
        public string НомерКСчФ { get; set; }

        [XmlAttribute]
        public string ДатаКСчФ { get; set; }

        [XmlAttribute]
        public string НомерСчФ { get; set; }

        [XmlAttribute]
        public string ДатаСчФ { get; set; }

        [XmlAttribute]
        public string КодОКВ { get; set; }

        /// <summary>
        /// Each optional section below is written only when non-null, in this declared order.
        /// </summary>
        public ФайлДокументСвКСчФИспрКСчФ ИспрКСчФ { get; set; }

        public ФайлДокументСвКСчФИспрСчФ ИспрСчФ { get; set; }

        public СвПродПокТип СвПрод { get; set; }

        public СвПродПокТип СвПокуп { get; set; }

        public ФайлДокументСвКСчФИнфПол ИнфПол { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвКСчФИнфПол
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
        /// &lt;АдрИно&gt; becomes АдрИноТип and &lt;АдрРФ&gt; becomes АдрРФТип. Writing a value of
        /// any other type throws an InvalidOperationException.
        /// </summary>
        [XmlElement("АдрИно", typeof(АдрИноТип))]
        [XmlElement("АдрРФ", typeof(АдрРФТип))]
        public object Item { get; set; }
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
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСв
    {
        /// <summary>
        /// The element name maps to the class: &lt;СвФЛ&gt; to СвПродПокТипИдСвСвФЛ and
        /// &lt;СвЮЛ&gt; to СвПродПокТипИдСвСвЮЛ. On write, the object's type decides the tag.
        /// </summary>
        [XmlElement("СвФЛ", typeof(СвПродПокТипИдСвСвФЛ))]
        [XmlElement("СвЮЛ", typeof(СвПродПокТипИдСвСвЮЛ))]
        public object Item { get; set; }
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
    public class ФайлДокументСвКСчФИспрСчФ
    {
        [XmlAttribute]
        public string НомИспрСчФ { get; set; }

        [XmlAttribute]
        public string ДатаИспрСчФ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвКСчФИспрКСчФ
    {
        [XmlAttribute]
        public string НомИспрКСчФ { get; set; }

        [XmlAttribute]
        public string ДатаИспрКСчФ { get; set; }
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

    /// <summary>
    /// The member names are matched against the XmlElement names on РазнСумНалТип.Item, so renaming
    /// one breaks that pairing. IncludeInSchema = false leaves this enum out of generated schemas.
    /// </summary>
    [Serializable]
    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        СумУвел,

        СумУм
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип
    {
        /// <summary>
        /// Without XmlEnum attributes, these member names are the exact attribute texts used.
        /// </summary>
        процент,

        дробь,

        текст
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел
    {
        /// <summary>
        /// The XML text comes from XmlEnum: Item18118 maps to "18/118" and безНДС to "без НДС".
        /// Unlisted text makes deserialization fail.
        /// </summary>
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
    public enum ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип
    {
        процент,

        дробь,

        текст
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел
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
    public enum ФайлДокументКНД
    {
        [XmlEnum("1115108")]
        Item1115108
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("5.02")]
        Item502
    }
}
