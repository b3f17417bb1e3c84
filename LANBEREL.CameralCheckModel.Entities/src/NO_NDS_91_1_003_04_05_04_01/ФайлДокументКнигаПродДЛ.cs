/*
 * Holds the КнигаПродДЛ element: a repeated КнПродДЛСтр child list and twelve string attributes.
 * The root class wraps each list entry in its own Лист3 and passes this whole object to the Лист2
 * constructor. Totals are not recomputed from the list here; each attribute keeps the text read.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    public class ФайлДокументКнигаПродДЛ
    {
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public List<ФайлДокументКнигаПродДЛКнПродДЛСтр> КнПродДЛСтр { get; set; }

        [XmlAttributeAttribute(AttributeName = "ИтСтПродКПр18")]
        public string ИтСтПродКПр18 { get; set; }

        [XmlAttributeAttribute(AttributeName = "ИтСтПродКПр10")]
        public string ИтСтПродКПр10 { get; set; }

        [XmlAttributeAttribute(AttributeName = "ИтСтПродКПр0")]
        public string ИтСтПродКПр0 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СумНДСИтКПр18")]
        public string СумНДСИтКПр18 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СумНДСИтКПр10")]
        public string СумНДСИтКПр10 { get; set; }

        [XmlAttributeAttribute(AttributeName = "ИтСтПродОсвКПр")]
        public string ИтСтПродОсвКПр { get; set; }

        /// <summary>
        /// Unlike the dotted names elsewhere, these attribute names contain underscores, so the
        /// property names match them letter for letter.
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "СтПродВсП1Р9_18")]
        public string СтПродВсП1Р9_18 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СтПродВсП1Р9_10")]
        public string СтПродВсП1Р9_10 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СтПродВсП1Р9_0")]
        public string СтПродВсП1Р9_0 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СумНДСВсП1Р9_18")]
        public string СумНДСВсП1Р9_18 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СумНДСВсП1Р9_10")]
        public string СумНДСВсП1Р9_10 { get; set; }

        [XmlAttributeAttribute(AttributeName = "СтПродОсвП1Р9Вс")]
        public string СтПродОсвП1Р9Вс { get; set; }        
    }
}
