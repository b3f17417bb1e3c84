/*
 * Holds the КнигаПрод element: a repeated КнПродСтр child list and six string attributes. The root
 * class turns each list entry into a Лист2 and passes the whole object to Лист3. The attribute
 * values are read as text and are not checked against sums of the list entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class ФайлДокументКнигаПрод
    {
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public List<ФайлДокументКнигаПродКнПродСтр> КнПродСтр { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтПродБезНДС18")]
        public string СтПродБезНДС18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтПродБезНДС10")]
        public string СтПродБезНДС10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтПродБезНДС0")]
        public string СтПродБезНДС0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНДСВсКПр18")]
        public string СумНДСВсКПр18 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНДСВсКПр10")]
        public string СумНДСВсКПр10 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтПродОсвВсКПр")]
        public string СтПродОсвВсКПр { get; set; }
    }
}
