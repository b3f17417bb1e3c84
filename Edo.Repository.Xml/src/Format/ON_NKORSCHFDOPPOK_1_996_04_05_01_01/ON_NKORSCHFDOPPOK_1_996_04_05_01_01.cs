/*
 * Maps one XML document, rooted at an element named Файл with no namespace, onto plain classes
 * that XmlSerializer reads and writes. The root carries two string attributes and two child
 * elements. ИнфПок nests СодФХЖ4, ИдИнфПрод and a run of Подписант elements, while СвУчДокОбор
 * nests СвОЭДОтпр. Every value is held as an unparsed string, so no format is checked or converted
 * here. Elements and attributes with no matching member are skipped on read, so they are lost if
 * the object is written back.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_NKORSCHFDOPPOK_1_996_04_05_01_01
{
    /// <summary>
    /// XmlRoot has no ElementName, so it takes the class name and the root element must be named
    /// Файл; Namespace = "" means the root must carry no namespace, otherwise Deserialize throws
    /// instead of returning an object.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {

        [XmlAttribute]
        public string ВерсПрог { get; set; }

        [XmlAttribute]
        public string ИдФайл { get; set; }

        /// <summary>
        /// A null ИнфПок or СвУчДокОбор is left out of the output entirely, because IsNullable is
        /// false by default for elements.
        /// </summary>
        public ФайлИнфПок ИнфПок { get; set; }

        public ФайлСвУчДокОбор СвУчДокОбор { get; set; }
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

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПок
    {

        public ФайлИнфПокСодФХЖ4 СодФХЖ4 { get; set; }
        public ФайлИнфПокИдИнфПрод ИдИнфПрод { get; set; }
        /// <summary>
        /// XmlElement on an array flattens it, with no wrapper element: each Подписант element
        /// directly under ИнфПок becomes one entry, and a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Подписант")]
        public ФайлИнфПокПодписант[] Подписант { get; set; }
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
        /// Each repeated ЭП element becomes one string holding that element's text, in document
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ЭП")]
        public string[] ЭП { get; set; }
    }

    /// <summary>
    /// Has no members, so each Подписант element yields an empty instance: its attributes and
    /// children are dropped on read, and an empty element is written back.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокПодписант
    {
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокСодФХЖ4
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ДатаДокИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимДокОпрПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НомДокИнфПр { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ФункцияПр { get; set; }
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
