/*
 * Maps one document layout onto XmlSerializer classes rooted at Файл. Документ nests two wrapper
 * levels, СвДокПТПрКроме and then СвДокПТПр, before reaching НаимДок, ИдентДок and СодФХЖ1.
 * СодФХЖ1 holds two parties, Продавец and Покупатель, both of type УчастникТип, whose address and
 * identification sit behind object-typed Item properties. Properties marked XmlAttribute become
 * attributes of their parent element, all others become child elements named after the property,
 * and all leaf strings pass through unconverted.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04
{
    /// <summary>
    /// Root element Файл in no namespace, not written with xsi:nil. A null Документ or СвУчДокОбор
    /// is simply omitted.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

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
        public string ДатаИнфПр { get; set; }

        public ФайлДокументСвДокПТПрКроме СвДокПТПрКроме { get; set; }

        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
    }

    /// <summary>
    /// Adds only one nesting level, so reaching НаимДок takes
    /// Документ.СвДокПТПрКроме.СвДокПТПр.НаимДок. Any null step along that path leaves the branch
    /// below it out of the output.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКроме
    {
        public ФайлДокументСвДокПТПрКромеСвДокПТПр СвДокПТПр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПр
    {
        public ФайлДокументСвДокПТПрКромеСвДокПТПрНаимДок НаимДок { get; set; }

        public ФайлДокументСвДокПТПрКромеСвДокПТПрИдентДок ИдентДок { get; set; }

        public ФайлДокументСвДокПТПрКромеСвДокПТПрСодФХЖ1 СодФХЖ1 { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПрНаимДок
    {
        [XmlAttribute]
        public string НаимДокОпр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПрИдентДок
    {
        /// <summary>
        /// НомДокПТ and ДатаДокПТ are both plain attributes of ИдентДок, since the two spellings
        /// name the same XmlAttribute class. The date is kept as text in whatever format the caller
        /// supplies.
        /// </summary>
        [XmlAttribute]
        public string НомДокПТ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаДокПТ { get; set; }
    }

    /// <summary>
    /// Lacking XmlType(AnonymousType = true), this is the one class here that a schema export would
    /// emit as a named type УчастникТип. Element names in the document still come from the Продавец
    /// and Покупатель properties, so written instances look the same.
    /// </summary>
    [Serializable]
    public class УчастникТип
    {

        public АдресТип Адрес { get; set; }

        public УчастникТипИдСв ИдСв { get; set; }

        public КонтактТип Контакт { get; set; }

        [XmlAttribute]
        public string ОКПО { get; set; }

        public УчастникТипБанкРекв БанкРекв { get; set; }
    }

    /// <summary>
    /// No typed property in this namespace refers to this class, АдрРФТип, СвИПТип,
    /// УчастникТипИдСвСвОрг or УчастникТипИдСвСвОргСвЮЛ. Within this tree they can only be the
    /// runtime value of an object-typed Item.
    /// </summary>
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
        /// Declared as object with no element-mapping attributes, so nothing here restricts what it
        /// holds. It is written under an element named Item, and readers must check and cast its
        /// runtime type.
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
    public class УчастникТипБанкРекв
    {

        [System.Xml.Serialization.XmlAttribute]
        public string НомерСчета { get; set; }

        public УчастникТипБанкРеквСвБанк СвБанк { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class УчастникТипБанкРеквСвБанк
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
    public class УчастникТипИдСв
    {

        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class УчастникТипИдСвСвОрг
    {

        /// <summary>
        /// Nested inside ИдСв.Item, this second untyped Item means a party's identifying data can
        /// sit two object levels deep, each needing its own type test.
        /// </summary>
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class УчастникТипИдСвСвОргСвЮЛ
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КПП { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимОрг { get; set; }
    }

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
    /// With no members, Подписант elements are written empty and their contents are not mapped on
    /// read.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
    }

    /// <summary>
    /// Продавец and Покупатель share УчастникТип, so a change to that class alters both party
    /// elements, and either one left null is omitted.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПрСодФХЖ1
    {

        public УчастникТип Продавец { get; set; }

        public УчастникТип Покупатель { get; set; }
    }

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
