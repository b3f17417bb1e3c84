// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_06_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокументЗемНалНД ЗемНалНД { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНД
    {
        [XmlElement("СумПУ")]
        public ФайлДокументЗемНалНДСумПУ[] СумПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУ
    {
        [XmlElement("РасчПлатЗН")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗН[] РасчПлатЗН { get; set; }

        [XmlAttribute]
        public string НалИсчисл { get; set; }

        [XmlAttribute]
        public string АвПУКв1 { get; set; }

        [XmlAttribute]
        public string АвПУКв2 { get; set; }

        [XmlAttribute]
        public string АвПУКв3 { get; set; }

        [XmlAttribute]
        public string НалПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗН
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл СумНалИсчисл { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза ОпрНалБаза { get; set; }

        [XmlElement("ДоляЗУ")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНДоляЗУ[] ДоляЗУ { get; set; }

        [XmlAttribute]
        public string СтКадастрЗУ { get; set; }

        [XmlAttribute]
        public string ПерСтр { get; set; }

        [XmlAttribute]
        public string НалСтав { get; set; }

        [XmlAttribute]
        public string КатегорЗем { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНДоляЗУ
    {
    }

}
