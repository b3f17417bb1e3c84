/*
 * Maps a short document layout onto classes for XmlSerializer. Файл holds two attributes plus
 * Документ and СвУчДокОбор, and Документ in turn holds the ДатаИнфПок attribute, СодФХЖ4,
 * ИдДокПТПр and the Подписант list. Every leaf is a string, so text is copied in and out without
 * parsing, and element properties are written in the order they are declared.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_TOVTORGPOK_1_992_02_05_02_01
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
        public string ДатаИнфПок { get; set; }

        public ФайлДокументСодФХЖ4 СодФХЖ4 { get; set; }

        public ФайлДокументИдДокПТПр ИдДокПТПр { get; set; }

        /// <summary>
        /// No wrapper element: each array entry is a separate Подписант sibling, and a null array
        /// produces none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСодФХЖ4
    {
        [XmlAttribute]
        public string НаимДокОпрПр { get; set; }

        [XmlAttribute]
        public string НомДокПТПр { get; set; }

        [XmlAttribute]
        public string ДатаДокПТПр { get; set; }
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
    /// ВремФайлИнфПр, ДатаФайлИнфПр and ИдФайлИнфПр are attributes of the ИдДокПТПр element, while
    /// the ЭП values become repeated ЭП child elements that each hold one string.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИдДокПТПр
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ВремФайлИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаФайлИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдФайлИнфПр { get; set; }
        [System.Xml.Serialization.XmlElement("ЭП")]
        public string[] ЭП { get; set; }
    }

    /// <summary>
    /// An empty class, so a Подписант element is written with no content, and anything inside it is
    /// dropped on read.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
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

    /// <summary>
    /// Three attributes on the СвОЭДОтпр element, which is the sole child of СвУчДокОбор.
    /// </summary>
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
