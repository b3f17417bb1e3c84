// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the schema classes of the other formats: scalar values are XML
// attributes, integer sums and codes are text, rates and coefficients are decimals (optional ones
// with *Specified), repeated elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_06_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Root Файл of the return, holding only Документ. There is no view layer here, so code that
    /// reads it walks Документ.ЗемНалНД.СумПУ and must handle a null at each level where an element
    /// is absent.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// No XmlElement attribute renames this property, so it is matched to the child element of
        /// the same name.
        /// </summary>
        public ФайлДокументЗемНалНД ЗемНалНД { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНД
    {
        /// <summary>
        /// Repeated СумПУ children directly under ЗемНалНД bind to this array without a wrapping
        /// element.
        /// </summary>
        [XmlElement("СумПУ")]
        public ФайлДокументЗемНалНДСумПУ[] СумПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУ
    {
        /// <summary>
        /// One element per plot, bound the same flat way.
        /// </summary>
        [XmlElement("РасчПлатЗН")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗН[] РасчПлатЗН { get; set; }

        /// <summary>
        /// Sums are text, so nothing is parsed here and any attribute text deserializes.
        /// </summary>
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
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза ОпрНалБаза { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл СумНалИсчисл { get; set; }

        [XmlAttribute]
        public string КатегорЗем { get; set; }

        /// <summary>
        /// ПерСтр is plain text, so any value deserializes, not just a fixed set, and an absent one
        /// is null.
        /// </summary>
        [XmlAttribute]
        public string ПерСтр { get; set; }

        /// <summary>
        /// A decimal attribute: an absent value gives 0, and text outside the XML decimal form
        /// fails the whole Deserialize call.
        /// </summary>
        [XmlAttribute]
        public decimal СтКадастрЗУ { get; set; }

        // The plot share as written in the return, "numerator/denominator".
        [XmlAttribute]
        public string ДоляЗУ { get; set; }

        [XmlAttribute]
        public decimal НалСтав { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум Льгот387_2Сум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл Льгот387_2Пл { get; set; }

        /// <summary>
        /// Tax base, kept as text like the sums.
        /// </summary>
        [XmlAttribute]
        public string НалБаза { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум
    {
        // Benefit codes of article 387 are written "code/reference to the local law".
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумНеОбл1 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        // The non-taxable area share, "numerator/denominator".
        [XmlAttribute]
        public string ДоляПлЗУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв Льгот387_2Осв { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395 Льгот395 { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум Льгот387_2УмСум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт Льгот387_2СнСт { get; set; }

        /// <summary>
        /// Month counts are text like the sums.
        /// </summary>
        [XmlAttribute]
        public string КолМесВлЗУ { get; set; }

        /// <summary>
        /// Кв has no Specified flag, so after deserialization an absent value and a written 0 look
        /// the same.
        /// </summary>
        [XmlAttribute]
        public decimal Кв { get; set; }

        // Ки and Кл are optional: when absent they read as 0.
        [XmlAttribute]
        public decimal Ки { get; set; }

        /// <summary>
        /// XmlSerializer sets КиSpecified when the Ки attribute is present, which tells a written 0
        /// apart from an absent coefficient. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool КиSpecified { get; set; }

        [XmlAttribute]
        public string СумНалИсчисл { get; set; }

        [XmlAttribute]
        public string КолМесЛьгот { get; set; }

        [XmlAttribute]
        public decimal Кл { get; set; }

        /// <summary>
        /// Set the same way when the Кл attribute is present.
        /// </summary>
        [XmlIgnore]
        public bool КлSpecified { get; set; }

        /// <summary>
        /// Tax payable, kept as text.
        /// </summary>
        [XmlAttribute]
        public string СумНалУплат { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    /// <summary>
    /// This benefit element carries a sum as well as a code.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }
}
