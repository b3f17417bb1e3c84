/*
 * Maps one XML document to objects for XmlSerializer. Файл is the root element, in no namespace.
 * Its scalar properties become attributes on the start tag, and ФайлДокумент becomes its child
 * element, which nests the participant and the other sections. The enum-typed attributes pin
 * ВерсФорм and КНД to a single accepted text each, so reading a file with any other value fails.
 * Reference properties left null are omitted when writing.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.IZVPOL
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
        /// The enum has a single member and is a value type, so this attribute is always written,
        /// as "1.02", even on a freshly created instance.
        /// </summary>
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

        public ФайлДокументУчастЭДО УчастЭДО { get; set; }

        public ФайлДокументСвИзвПолуч СвИзвПолуч { get; set; }

        public ФайлДокументОтпрДок ОтпрДок { get; set; }

        public ФайлДокументПодписант Подписант { get; set; }
    }

    /// <summary>
    /// There is no XmlType attribute here, so this class becomes the named schema type ФИОТип
    /// rather than an anonymous one.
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
    public class ФЛТип
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    public class ЮЛТип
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
    public class ФайлДокументУчастЭДО
    {
        [XmlAttribute]
        public string ИдУчастЭДО { get; set; }

        /// <summary>
        /// The element name decides the runtime type: &lt;ИП&gt; reads into ФЛТип and &lt;ЮЛ&gt;
        /// into ЮЛТип. On write, the object's type picks the name, and any other type makes
        /// serialization throw.
        /// </summary>
        [XmlElement("ИП", typeof(ФЛТип))]
        [XmlElement("ЮЛ", typeof(ЮЛТип))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКНД
    {
        [XmlEnum("1115110")]
        Item1115110
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("1.02")]
        Item102
    }
}
