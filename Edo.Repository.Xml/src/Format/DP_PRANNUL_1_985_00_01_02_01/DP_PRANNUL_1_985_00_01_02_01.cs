#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        [System.Xml.Serialization.XmlEnumAttribute("1.02")]
        Item102,
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ПодписантТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Должность { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class УчастЭДОТип
    {

        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ИдУчастЭДО { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ФИОТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string Имя { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Отчество { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Фамилия { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ФЛТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННФЛ { get; set; }

        public ФИОТип ФИО { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class Файл
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ВерсПрог { get; set; }


        [System.Xml.Serialization.XmlAttribute]
        public string ИдФайл { get; set; }

        public ФайлДокумент Документ { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {

        public УчастЭДОТип НапрПредАн { get; set; }

        public ПодписантТип Подписант { get; set; }

        public ФайлДокументСвПредАн СвПредАн { get; set; }

        public УчастЭДОТип УчастЭДО { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ФайлДокументСвПредАн
    {


        [System.Xml.Serialization.XmlAttribute]
        public string ТекстПредАн { get; set; }

        public ФайлДокументСвПредАнСведАнФайл СведАнФайл { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ФайлДокументСвПредАнСведАнФайл
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИмяАнФайла { get; set; }

        [System.Xml.Serialization.XmlElement("ЭЦПАнФайл")]
        public string[] ЭЦПАнФайл { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class ЮЛТип
    {

        [System.Xml.Serialization.XmlAttribute]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string КПП { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string НаимОрг { get; set; }
    }
}
