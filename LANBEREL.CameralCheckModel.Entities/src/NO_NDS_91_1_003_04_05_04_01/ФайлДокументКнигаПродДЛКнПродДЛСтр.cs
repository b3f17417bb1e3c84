/*
 * Declares auto-property classes that XmlSerializer fills from one КнПродДЛСтр row: its string
 * attributes, the repeated КодВидОпер, ДокПдтвОпл and СвПокуп children, and a single СвПос child
 * whose details arrive as СведИП or СведЮЛ. The СвУчСдТип types here belong to this namespace, so
 * they are distinct from same-named types in other namespaces.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    public class ФайлДокументКнигаПродДЛКнПродДЛСтр
    {
        [XmlElement("СвПос")]
        public СвУчСдТип СвПос { get; set; }


        [XmlAttribute("НомерПор")]
        public string НомерПор { get; set; }
        [XmlAttribute("НомСчФПрод")]
        public string НомСчФПрод { get; set; }
        [XmlAttribute("ДатаСчФПрод")]
        public string ДатаСчФПрод { get; set; }
        [XmlAttribute("НомИспрСчФ")]
        public string НомИспрСчФ { get; set; }
        [XmlAttribute("ДатаИспрСчФ")]
        public string ДатаИспрСчФ { get; set; }
        [XmlAttribute("НомКСчФПрод")]
        public string НомКСчФПрод { get; set; }
        [XmlAttribute("ДатаКСчФПрод")]
        public string ДатаКСчФПрод { get; set; }
        [XmlAttribute("НомИспрКСчФ")]
        public string НомИспрКСчФ { get; set; }
        [XmlAttribute("ДатаИспрКСчФ")]
        public string ДатаИспрКСчФ { get; set; }
        [XmlAttribute("ОКВ")]
        public string ОКВ { get; set; }
        /// <summary>
        /// All amounts, such as СтоимПродСФ18 and СумНДССФ10, are kept as the raw attribute text,
        /// and an absent attribute leaves null.
        /// </summary>
        [XmlAttribute("СтоимПродСФВ")]
        public string СтоимПродСФВ { get; set; }
        [XmlAttribute("СтоимПродСФ")]
        public string СтоимПродСФ { get; set; }
        [XmlAttribute("СтоимПродСФ18")]
        public string СтоимПродСФ18 { get; set; }
        [XmlAttribute("СтоимПродСФ10")]
        public string СтоимПродСФ10 { get; set; }
        [XmlAttribute("СтоимПродСФ0")]
        public string СтоимПродСФ0 { get; set; }
        [XmlAttribute("СумНДССФ18")]
        public string СумНДССФ18 { get; set; }
        [XmlAttribute("СумНДССФ10")]
        public string СумНДССФ10 { get; set; }
        [XmlAttribute("СтоимПродОсв")]
        public string СтоимПродОсв { get; set; }
        /// <summary>
        /// Each XmlElement list takes its repeated elements directly under the row, without a
        /// wrapper element, in document order.
        /// </summary>
        [XmlElement("КодВидОпер")]
        public List<string> КодВидОпер { get; set; }
        [XmlElement("ДокПдтвОпл")]
        public List<ФайлДокументКнигаПродДЛКнПродДЛСтрДокПдтвОпл> ДокПдтвОпл { get; set; }
        [XmlElement("СвПокуп")]
        public List<СвУчСдТип> СвПокуп { get; set; }
    }

    public class ФайлДокументКнигаПродДЛКнПродДЛСтрДокПдтвОпл
    {
        [XmlAttribute("НомДокПдтвОпл")]
        public string НомДокПдтвОпл { get; set; }

        [XmlAttribute("ДатаДокПдтвОпл")]
        public string ДатаДокПдтвОпл { get; set; }
    }

    public class СвУчСдТип
    {
        /// <summary>
        /// Item holds an СвУчСдТипСведИП when the input has СведИП and an СвУчСдТипСведЮЛ when it
        /// has СведЮЛ, so readers must test its type before casting.
        /// </summary>
        [XmlElement("СведИП", typeof(СвУчСдТипСведИП))]
        [XmlElement("СведЮЛ", typeof(СвУчСдТипСведЮЛ))]
        public object Item { get; set; }
    }

    public class СвУчСдТипСведИП
    {
        [XmlAttribute("ИННФЛ")]
        public string ИННФЛ { get; set; }
    }

    public class СвУчСдТипСведЮЛ
    {
        [XmlAttribute("ИННЮЛ")]
        public string ИННЮЛ { get; set; }

        [XmlAttribute("КПП")]
        public string КПП { get; set; }
    }

}
