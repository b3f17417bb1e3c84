// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    public class ВПокОППТип
    {
    }

    public class ДвижКапГодТипИзмДобавКап
    {
    }

    public class ДвижКапГодТипИзмРезервКап
    {
    }

    public class ДвижКапГодТипУвеличКапитал
    {
    }

    public class ДвижКапГодТипУменКапитал
    {
    }

    public class ДвижКапПГод
    {
    }

    public class ОПП_ВПТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПрдщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПрдшв { get; set; }
    }

    public class ОтчПредНДопТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ОтчПредНТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ОтчПредОДопТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ОтчПредОТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОтч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.05")] Item505,
    }

    public enum ФайлДокументБалансОКУД
    {
    }

    public enum ФайлДокументДвижениеДенОКУД
    {
    }

    public enum ФайлДокументКНД
    {
    }

    public enum ФайлДокументОКЕИ
    {
    }

    public enum ФайлДокументОтчетИзмКапОКУД
    {
    }

    public enum ФайлДокументПериод
    {
    }

    public enum ФайлДокументПодписантПрПодп
    {
    }

    public enum ФайлДокументПояснЗапОКУД
    {
    }

    public enum ФайлДокументПрибУбОКУД
    {
    }

    public enum ФайлДокументЦелИспОКУД
    {
    }
}
