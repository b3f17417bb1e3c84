/*
 * Defines, for XmlSerializer, an XML document rooted at Файл whose Документ carries a fixed КНД,
 * an ОперЭДО block, СведПодтв with the sent file's name and a list of ЭЦППолФайл texts, sender and
 * receiver blocks, and a Подписант. XmlAttribute properties become attributes, other properties
 * become child elements, and null values are left out on write. ВерсФорм and КНД are single-member
 * enums, so they are always written with their one text, and other input values make Deserialize
 * throw InvalidOperationException.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.PDOTPR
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

        [XmlAttribute]
        public ФайлВерсФорм ВерсФорм { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public ФайлДокументКНД КНД { get; set; }

        public ФайлДокументОперЭДО ОперЭДО { get; set; }

        public ФайлДокументСведПодтв СведПодтв { get; set; }

        /// <summary>
        /// СвОтпрДок and СвПолДок share the ОтпрПол type and differ only by element name, so one
        /// change to ОтпрПол changes both blocks.
        /// </summary>
        public ОтпрПол СвОтпрДок { get; set; }

        public ОтпрПол СвПолДок { get; set; }

        public ФайлДокументПодписант Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
        [XmlAttribute]
        public string Должность { get; set; }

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
    public class ОтпрПол
    {
        [XmlAttribute]
        public string ИдУчастЭДО { get; set; }

        /// <summary>
        /// The element name chooses the class: ОтпрИП gives ОтпрПолОтпрИП and ОтпрЮЛ gives
        /// ОтпрПолОтпрЮЛ. Any other runtime type in Item makes Serialize throw.
        /// </summary>
        [XmlElement("ОтпрИП", typeof(ОтпрПолОтпрИП))]
        [XmlElement("ОтпрЮЛ", typeof(ОтпрПолОтпрЮЛ))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ОтпрПолОтпрИП
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ОтпрПолОтпрЮЛ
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
    public class ФайлДокументСведПодтв
    {
        /// <summary>
        /// ДатаОтпр and ВремяОтпр are raw strings, copied without any date or time parsing.
        /// </summary>
        [XmlAttribute]
        public string ДатаОтпр { get; set; }

        [XmlAttribute]
        public string ВремяОтпр { get; set; }

        public ФайлДокументСведПодтвСведОтпрФайл СведОтпрФайл { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСведПодтвСведОтпрФайл
    {
        [XmlAttribute]
        public string ИмяПостФайла { get; set; }

        /// <summary>
        /// Each array item is written as its own ЭЦППолФайл text element, in array order, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("ЭЦППолФайл")]
        public string[] ЭЦППолФайл { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументОперЭДО
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }

        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string ИдОперЭДО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКНД
    {
        [XmlEnum("1115111")]
        Item1115111
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("1.02")]
        Item102
    }
}
