/*
 * Defines the XmlSerializer mapping for a shorter document layout rooted at Файл. Its Документ
 * carries the ДатаИнфЗак attribute, an СодФХЖ3 element with three attributes, an ИдДокПРУИсп
 * element and repeated Подписант elements, alongside the СвУчДокОбор sender block. All values are
 * strings, so dates, times and identifiers pass through as text without conversion, and element
 * properties are written in declaration order.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_REZRUZAK_1_990_02_05_02_01
{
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
        public string ДатаИнфЗак { get; set; }

        public ФайлДокументСодФХЖ3 СодФХЖ3 { get; set; }

        public ФайлДокументИдДокПРУИсп ИдДокПРУИсп { get; set; }

        /// <summary>
        /// Each entry becomes its own Подписант element directly under Документ, with no wrapper
        /// element around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСодФХЖ3
    {
        [XmlAttribute]
        public string НаимДокОпрИсп { get; set; }

        [XmlAttribute]
        public string НомДокПРУИсп { get; set; }

        [XmlAttribute]
        public string ДатаДокПРУИсп { get; set; }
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
    /// The three attributes sit on the ИдДокПРУИсп element, and each ЭП string becomes a separate
    /// ЭП child element holding that text. A null array writes no ЭП elements.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИдДокПРУИсп
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ВремФайлИнфИсп { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаФайлИнфИсп { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдФайлИнфИсп { get; set; }
        [System.Xml.Serialization.XmlElement("ЭП")]
        public string[] ЭП { get; set; }
    }

    /// <summary>
    /// With no members, each Подписант is written as an empty element, and its contents are not
    /// mapped when read.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
    }

    /// <summary>
    /// Attributes ИдОтпр and ИдПол sit on СвУчДокОбор, and СвОЭДОтпр becomes its only child
    /// element.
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
