/*
 * Maps an XML document with a root element Файл in no namespace onto classes for XmlSerializer.
 * Properties marked XmlAttribute become attributes, and the others become child elements named
 * after the property. Every value is held as a string, so nothing is parsed or checked on reading.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_PRIRASXDOP_1_994_02_05_01_01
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

        public ФайлСвУчДокОбор СвУчДокОбор { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОбор
    {
        public ФайлСвУчДокОборСвОЭДОтпрСФ СвОЭДОтпрСФ { get; set; }

        [XmlAttribute]
        public string ИдОтпр { get; set; }

        [XmlAttribute]
        public string ИдПол { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОборСвОЭДОтпрСФ
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }

        [XmlAttribute]
        public string ИННЮЛ { get; set; }

        [XmlAttribute]
        public string ИдЭДОСФ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументИдИнфПок ИдИнфПок { get; set; }

        /// <summary>
        /// XmlElement on an array makes each Подписант a repeated child of Документ with no
        /// wrapping element.
        /// </summary>
        [XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }

        [XmlAttribute]
        public string НаимЭконСубСост { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИдИнфПок
    {
        [XmlAttribute]
        public string ИдФайлИнфПок { get; set; }

        [XmlAttribute]
        public string ДатаФайлИнфПок { get; set; }

        [XmlAttribute]
        public string ВремФайлИнфПок { get; set; }

        /// <summary>
        /// The text of each ЭП element becomes one string in the array, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ЭП")]
        public string[] ЭП { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
    }
}
