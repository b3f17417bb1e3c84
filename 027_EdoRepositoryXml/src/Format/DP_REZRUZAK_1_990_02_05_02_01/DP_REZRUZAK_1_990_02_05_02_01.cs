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
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlAttribute]
        public string ДатаИнфЗак { get; set; }

        public ФайлДокументСодФХЖ3 СодФХЖ3 { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСодФХЖ3
    {
        [XmlAttribute]
        public string НаимДокОпрИсп { get; set; }

        [XmlAttribute]
        public string НомДокПРУИсп { get; set; }
    }
}
