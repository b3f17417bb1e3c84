/*
 * Maps an XML document rooted at Файл onto XmlSerializer classes. Under the root, ИнфПок holds an
 * attribute, СодФХЖ4, ИдИнфПрод and a flattened run of Подписант elements, and СвУчДокОбор holds
 * two attributes and СвОЭДОтпр. ФИОТип is also declared here with three string attributes, but no
 * typed member refers to it. Values are kept as raw strings, and unmatched XML is dropped on read.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_02_01
{
    /// <summary>
    /// Because XmlRoot names no element, the root must be called Файл, and it must carry no
    /// namespace.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        public ФайлИнфПок ИнфПок { get; set; }

        [XmlAttribute]
        public string ВерсПрог { get; set; }

        public ФайлСвУчДокОбор СвУчДокОбор { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПок
    {
        /// <summary>
        /// ДатаИнфПок is written as an attribute on ИнфПок, so reordering the members cannot move
        /// it below the child elements.
        /// </summary>
        [XmlAttribute]
        public string ДатаИнфПок { get; set; }

        public ФайлИнфПокСодФХЖ4 СодФХЖ4 { get; set; }

        public ФайлИнфПокИдИнфПрод ИдИнфПрод { get; set; }

        /// <summary>
        /// Each Подписант element under ИнфПок maps to one array entry, and a null array means no
        /// Подписант elements are written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлИнфПокПодписант[] Подписант { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокСодФХЖ4
    {
        [XmlAttribute]
        public string НаимДокОпрПр { get; set; }

        [XmlAttribute]
        public string НомСчФИнфПр { get; set; }

        [XmlAttribute]
        public string ДатаСчФИнфПр { get; set; }

        [XmlAttribute]
        public string Функция { get; set; }
    }

    /// <summary>
    /// All three values are attributes on one element; a null one is simply not written.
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

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокИдИнфПрод
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ВремФайлИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаФайлИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдФайлИнфПр { get; set; }
        /// <summary>
        /// Repeated ЭП elements are collected as strings, one per element, in the order they
        /// appear.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ЭП")]
        public string[] ЭП { get; set; }
    }

    /// <summary>
    /// No members, so a Подписант element's attributes and children are ignored on read.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокПодписант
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
