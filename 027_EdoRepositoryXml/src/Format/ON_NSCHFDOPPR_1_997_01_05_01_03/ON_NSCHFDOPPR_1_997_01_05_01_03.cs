using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03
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
