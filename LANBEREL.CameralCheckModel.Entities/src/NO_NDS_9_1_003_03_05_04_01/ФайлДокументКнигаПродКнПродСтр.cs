/*
 * Describes one КнПродСтр entry. It has repeated child elements for codes, documents and СвПокуп,
 * one optional СвПос child, and a long run of string attributes. Each List property uses
 * XmlElement, so its items appear as repeated children directly under the entry, with no wrapping
 * element, in the order read. Every value remains text, so dates and amounts are neither parsed
 * nor validated here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class ФайлДокументКнигаПродКнПродСтр
    {
        /// <summary>
        /// Each КодВидОпер child adds one string in document order, and duplicates are kept.
        /// </summary>
        [XmlElement("КодВидОпер")]
        public List<string> КодВидОпер { get; set; }

        [XmlElement("ДокПдтвОпл")]
        public List<ФайлДокументКнигаПродКнПродСтрДокПдтвОпл> ДокПдтвОпл { get; set; }

        /// <summary>
        /// СвПос is a single element, while СвПокуп below is a list of the same СвУчСдТип type, so
        /// one entry can carry several СвПокуп children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СвПос")]
        public СвУчСдТип СвПос { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public List<СвУчСдТип> СвПокуп { get; set; }

        /// <summary>
        /// None of the attributes from here on is required, so an absent one stays null and an
        /// empty one becomes an empty string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомерПор")]
        public string НомерПор { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомСчФПрод")]
        public string НомСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ДатаСчФПрод")]
        public string ДатаСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомИспрСчФ")]
        public string НомИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ДатаИспрСчФ")]
        public string ДатаИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомКСчФПрод")]
        public string НомКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ДатаКСчФПрод")]
        public string ДатаКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомИспрКСчФ")]
        public string НомИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ДатаИспрКСчФ")]
        public string ДатаИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ОКВ")]
        public string ОКВ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтоимПродСФВ")]
        public string СтоимПродСФВ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтоимПродСФ")]
        public string СтоимПродСФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтоимПродСФ18")]
        public string СтоимПродСФ18 { get; set; }

        /// <summary>
        /// This uses the short attribute name through the using directive and maps the same way as
        /// the fully qualified form around it.
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "СтоимПродСФ10")]
        public string СтоимПродСФ10 { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтоимПродСФ0")]
        public string СтоимПродСФ0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНДССФ18")]
        public string СумНДССФ18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНДССФ10")]
        public string СумНДССФ10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтоимПродОсв")]
        public string СтоимПродОсв { get; set; }
    }
}
