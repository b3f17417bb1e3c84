/*
 * Maps a small XML layout for XmlSerializer: a root Файл, a nested ИнфПок element and its СодФХЖ4
 * child. Every scalar is a string attribute.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_KORSCHFDOPPOK_1_996_02_05_01_03
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }

        public ФайлИнфПок ИнфПок { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПок
    {
        /// <summary>
        /// Dates stay strings, so they are read and written verbatim, without date parsing or
        /// formatting.
        /// </summary>
        [XmlAttribute]
        public string ДатаИнфПок { get; set; }

        public ФайлИнфПокСодФХЖ4 СодФХЖ4 { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокСодФХЖ4
    {
        [XmlAttribute]
        public string НаимДокОпрПр { get; set; }

        [XmlAttribute]
        public string НомДокИнфПр { get; set; }
    }
}
