/*
 * Combines a list of НДСОперНеНалСумОпер7 records with one string attribute. СумОпер7 uses
 * XmlElement rather than XmlArray, so each record appears as a repeated СумОпер7 child directly
 * under this element, with no wrapping element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСОперНеНал 
    {
        private List<НДСОперНеНалСумОпер7> сумОпер7Field;

        private string оплПостСв6МесField;

        [XmlElement("СумОпер7")]
        public List<НДСОперНеНалСумОпер7> СумОпер7
        {
            get
            {
                return this.сумОпер7Field;
            }
            set
            {
                сумОпер7Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ОплПостСв6Мес")]
        public string ОплПостСв6Мес
        {
            get
            {
                return this.оплПостСв6МесField;
            }
            set
            {
                оплПостСв6МесField = value;
            }
        }
    }
}
