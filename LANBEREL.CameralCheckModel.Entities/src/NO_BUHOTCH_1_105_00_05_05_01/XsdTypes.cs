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
        // The OKUD form code of the balance sheet.
        [System.Xml.Serialization.XmlEnumAttribute("0710001")] Item0710001,
    }

    public enum ФайлДокументКНД
    {
        // The form code of the accounting report (the one the analysis selects reports by).
        [System.Xml.Serialization.XmlEnumAttribute("0710099")] Item0710099,
    }

    public enum ФайлДокументОКЕИ
    {
        // Units of the sums: thousands or millions of roubles.
        [System.Xml.Serialization.XmlEnumAttribute("384")] Item384,
        [System.Xml.Serialization.XmlEnumAttribute("385")] Item385,
    }

    public enum ФайлДокументОтчетИзмКапОКУД
    {
        // The OKUD form code of the statement of changes in equity.
        [System.Xml.Serialization.XmlEnumAttribute("0710003")] Item0710003,
    }

    public enum ФайлДокументПериод
    {
        // The code of the reporting period: the year.
        [System.Xml.Serialization.XmlEnumAttribute("34")] Item34,
    }

    public enum ФайлДокументПодписантПрПодп
    {
        // The signer: the head of the organisation or the representative.
        [System.Xml.Serialization.XmlEnumAttribute("1")] Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")] Item2,
    }

    public enum ФайлДокументПояснЗапОКУД
    {
        // The OKUD form code of the explanatory notes.
        [System.Xml.Serialization.XmlEnumAttribute("0710005")] Item0710005,
    }

    public enum ФайлДокументПрибУбОКУД
    {
        // The OKUD form code of the statement of financial results.
        [System.Xml.Serialization.XmlEnumAttribute("0710002")] Item0710002,
    }
}
