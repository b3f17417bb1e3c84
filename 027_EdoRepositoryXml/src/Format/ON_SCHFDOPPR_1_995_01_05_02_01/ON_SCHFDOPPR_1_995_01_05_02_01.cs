using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_02_01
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
        public string ДатаИнфПр { get; set; }

        public ФайлДокументСвСчФакт СвСчФакт { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвСчФакт
    {
        [XmlAttribute]
        public string НомерСчФ { get; set; }
    }
}
