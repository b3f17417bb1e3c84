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
        [XmlAttribute]
        public string СумНалУплат { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв Льгот387_2Осв { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395 Льгот395 { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум Льгот387_2УмСум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт Льгот387_2СнСт { get; set; }

        [XmlAttribute]
        public string КолМесЛьгот { get; set; }

        [XmlAttribute]
        public string Кл { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислСумНалИсчисл СумНалИсчисл { get; set; }

        [XmlAttribute]
        public string КолМесВлЗУ { get; set; }

        [XmlAttribute]
        public string Кв { get; set; }

        [XmlAttribute]
        public int Ки { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум Льгот387_2Сум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл Льгот387_2Пл { get; set; }

        [XmlAttribute]
        public string НалБаза { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНДоляЗУ
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв
    {
        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2ОсвКодНалЛьгот[] КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395
    {
        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395КодНалЛьгот[] КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум
    {
        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСумКодНалЛьгот[] КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт
    {
        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСтКодНалЛьгот[] КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислСумНалИсчисл
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум
    {
        [XmlAttribute]
        public string СумНеОбл1 { get; set; }

        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2СумКодНалЛьгот[] КодНалЛьгот { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл
    {
        [XmlElement("КодНалЛьгот")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2ПлКодНалЛьгот[] КодНалЛьгот { get; set; }

        [XmlElement("ДоляПлЗУ")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2ПлДоляПлЗУ[] ДоляПлЗУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2ОсвКодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395КодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСумКодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСтКодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2СумКодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2ПлКодНалЛьгот
    {
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2ПлДоляПлЗУ
    {
    }

}
