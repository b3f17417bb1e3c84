using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02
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
        public string ДатаИнфИсп { get; set; }

        public ФайлДокументСвДокПРУ СвДокПРУ { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПРУ
    {
        public ФайлДокументСвДокПРУНаимДок НаимДок { get; set; }

        public ФайлДокументСвДокПРУИдентДок ИдентДок { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПРУНаимДок
    {
        [XmlAttribute]
        public string НаимДокОпр { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвДокПРУИдентДок
    {
        [XmlAttribute]
        public string НомДокПРУ { get; set; }
    }
}
