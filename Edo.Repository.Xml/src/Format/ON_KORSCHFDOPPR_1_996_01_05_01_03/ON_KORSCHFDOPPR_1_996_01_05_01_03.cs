/*
 * Maps a small document layout for XmlSerializer. The root Файл has an ИдФайл attribute and a
 * Документ element, whose СвКСчФ child carries НомерКСчФ and ДатаКСчФ as attributes.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_01_03
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string НаимДокОпр { get; set; }

        /// <summary>
        /// Stored as strings, so dates pass through verbatim, with no parsing on read and no
        /// formatting on write.
        /// </summary>
        [XmlAttribute]
        public string ДатаИнфПр { get; set; }

        public ФайлДокументСвКСчФ СвКСчФ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвКСчФ
    {
        [XmlAttribute]
        public string НомерКСчФ { get; set; }

        [XmlAttribute]
        public string ДатаКСчФ { get; set; }
    }
}
