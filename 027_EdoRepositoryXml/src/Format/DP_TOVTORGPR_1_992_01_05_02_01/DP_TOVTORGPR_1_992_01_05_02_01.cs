using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01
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
        public string ДатаИнфПр { get; set; }

        public ФайлДокументСвДокПТПрКроме СвДокПТПрКроме { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКроме
    {
        public ФайлДокументСвДокПТПрКромеСвДокПТПр СвДокПТПр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПр
    {
        public ФайлДокументСвДокПТПрКромеСвДокПТПрНаимДок НаимДок { get; set; }

        public ФайлДокументСвДокПТПрКромеСвДокПТПрИдентДок ИдентДок { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПрНаимДок
    {
        [XmlAttribute]
        public string НаимДокОпр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПТПрКромеСвДокПТПрИдентДок
    {
        [XmlAttribute]
        public string НомДокПТ { get; set; }
    }
}
