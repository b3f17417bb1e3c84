/*
 * XmlSerializer mapping of a document file with no namespace. The root Файл carries ИдФайл,
 * ВерсПрог and ВерсФорм as attributes and holds one Документ element. Документ has the КНД
 * attribute and the elements ОперЭДО, СведПодтв, ОтпрДок, ПолДок and Подписант. The sender and the
 * recipient share the УчастЭДО type, whose single child element is either ИП or ЮЛ.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.PDPOL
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
        /// The enum allows only the text 1.02, and XmlSerializer throws when it reads any other
        /// value, so a file of another form version fails to load.
        /// </summary>
        [XmlAttribute]
        public ФайлВерсФорм ВерсФорм { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// As with ВерсФорм, only one value is accepted here, and it is written back as the same
        /// text.
        /// </summary>
        [XmlAttribute]
        public ФайлДокументКНД КНД { get; set; }

        public ФайлДокументОперЭДО ОперЭДО { get; set; }

        public ФайлДокументСведПодтв СведПодтв { get; set; }

        public УчастЭДО ОтпрДок { get; set; }

        public УчастЭДО ПолДок { get; set; }

        public ФайлДокументПодписант Подписант { get; set; }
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
    public class УчастЭДО
    {
        [XmlAttribute]
        public string ИдУчастЭДО { get; set; }

        /// <summary>
        /// Item is written as ИП or ЮЛ according to its runtime type, and reading sets it to an
        /// УчастЭДОИП or an УчастЭДОЮЛ. Serialization throws if Item holds any other type.
        /// </summary>
        [XmlElement("ИП", typeof(УчастЭДОИП))]
        [XmlElement("ЮЛ", typeof(УчастЭДОЮЛ))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class УчастЭДОИП
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class УчастЭДОЮЛ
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
        /// The date and time are kept as unparsed text, so their format is neither checked nor
        /// changed.
        /// </summary>
        [XmlAttribute]
        public string ДатаОтпр { get; set; }

        [XmlAttribute]
        public string ВремяОтпр { get; set; }

        public ФайлДокументСведПодтвСведОтпрФайл СведОтпрФайл { get; set; }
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
        [XmlEnum("1115112")]
        Item1115112
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("1.02")]
        Item102
    }
}
