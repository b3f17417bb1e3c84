using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02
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

        [XmlAttribute]
        public string ДатаИнфПок { get; set; }

        public ФайлДокументИдентДокПР ИдентДокПР { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументИдентДокПР
    {
        [XmlAttribute]
        public string НомДокПР { get; set; }
    }
}
