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
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string ДатаИнфПок { get; set; }

        public ФайлДокументСодФХЖ4 СодФХЖ4 { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСодФХЖ4
    {
        [XmlAttribute]
        public string НаимДокОпрПр { get; set; }

        [XmlAttribute]
        public string НомДокПТПр { get; set; }
    }
}
