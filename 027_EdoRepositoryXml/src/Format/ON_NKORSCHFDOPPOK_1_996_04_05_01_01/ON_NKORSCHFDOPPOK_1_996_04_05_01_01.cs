using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_NKORSCHFDOPPOK_1_996_04_05_01_01
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {

        [XmlAttribute]
        public string ВерсПрог { get; set; }

        [XmlAttribute]
        public string ИдФайл { get; set; }

        [XmlAttribute]
        public string ИнфПок { get; set; }

        [XmlAttribute]
        public string СвУчДокОбор { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФИОТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Имя { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Отчество { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Фамилия { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПок
    {

        public ФайлИнфПокСодФХЖ4 СодФХЖ4 { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокИдИнфПрод
    {
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокПодписант
    {
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлИнфПокСодФХЖ4
    {
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОбор
    {
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public class ФайлСвУчДокОборСвОЭДОтпр
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдЭДО { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимОрг { get; set; }
    }
}
