/*
 * Maps a document for XmlSerializer with a СвУчДокОбор element on the root, repeated Подписант
 * entries on Документ, and СвПокуп and СвПрод details under СвКСчФ. Each party is described by
 * СвПродПокТип, which groups Адрес, БанкРекв, ИдСв and Контакт as optional child elements that are
 * omitted when null. All scalars are string attributes, so values such as account numbers and
 * dates round-trip exactly as text.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_02_01
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        /// <summary>
        /// Attributes go on the start tag wherever they are declared, so the only child elements
        /// are written in the order Документ, then СвУчДокОбор.
        /// </summary>
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute]
        public string ВерсПрог { get; set; }

        public ФайлСвУчДокОбор СвУчДокОбор { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string НаимДокОпр { get; set; }

        [XmlAttribute]
        public string ДатаИнфПр { get; set; }

        public ФайлДокументСвКСчФ СвКСчФ { get; set; }

        /// <summary>
        /// An unwrapped array: each signer is a separate &lt;Подписант&gt; element directly inside
        /// Документ, and a null array emits none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвКСчФ
    {
        [XmlAttribute]
        public string НомерКСчФ { get; set; }

        /// <summary>
        /// Declaration order sets the write order, so СвПокуп is emitted before СвПрод.
        /// </summary>
        public СвПродПокТип СвПокуп { get; set; }

        public СвПродПокТип СвПрод { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаКСчФ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class АдрИнфТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string АдрТекст { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КодСтр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class АдрРФТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Город { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Дом { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Индекс { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Кварт { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КодРегион { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Корпус { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаселПункт { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Район { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Улица { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class АдресТип
    {

        /// <summary>
        /// With no XmlElement mapping, Item binds only to a child element literally named Item, and
        /// its concrete type comes from the serializer's xsi:type handling.
        /// </summary>
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class КонтактТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Тлф { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвИПТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТип
    {

        /// <summary>
        /// Null sections are skipped on write, so a party with only ИдСв set produces a single
        /// child element.
        /// </summary>
        public АдресТип Адрес { get; set; }

        public СвПродПокТипБанкРекв БанкРекв { get; set; }

        public СвПродПокТипИдСв ИдСв { get; set; }

        public КонтактТип Контакт { get; set; }

        /// <summary>
        /// ОКПО lands on the party element's start tag even though it is declared after the child
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ОКПО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипБанкРекв
    {

        [System.Xml.Serialization.XmlAttribute]
        public string НомерСчета { get; set; }

        public СвПродПокТипБанкРеквСвБанк СвБанк { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипБанкРеквСвБанк
    {

        [System.Xml.Serialization.XmlAttribute]
        public string БИК { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КорСчет { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимБанк { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСв
    {

        /// <summary>
        /// Like АдресТип.Item, this object has no element-name mapping, so it also binds only to a
        /// child element named Item.
        /// </summary>
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class СвПродПокТипИдСвСвЮЛУч
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КПП { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимОрг { get; set; }
    }

    /// <summary>
    /// The attributes are declared in a different order from other name types, but attribute order
    /// carries no meaning in XML, so the output reads the same.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФИОТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Имя { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Отчество { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Фамилия { get; set; }
    }

    /// <summary>
    /// Has no members, so each Подписант element is read with its content ignored and written back
    /// with no attributes or children.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
    }

    /// <summary>
    /// Holds ИдОтпр and ИдПол as attributes plus one СвОЭДОтпр child element. Each of these is left
    /// out when null.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОбор
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИдОтпр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдПол { get; set; }

        public ФайлСвУчДокОборСвОЭДОтпр СвОЭДОтпр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОборСвОЭДОтпр
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдЭДО { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимОрг { get; set; }
    }
}
