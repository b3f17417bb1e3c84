/*
 * Maps the Документ element: one optional КнигаПродДЛ child plus three string attributes. A
 * missing child leaves КнигаПродДЛ null, which the root class's Лист2 and Листы3 getters test for.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    public class ФайлДокумент
    {
        [System.Xml.Serialization.XmlElementAttribute("КнигаПродДЛ")]
        public ФайлДокументКнигаПродДЛ КнигаПродДЛ { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Индекс")]
        public string Индекс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомКорр")]
        public string НомКорр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ПризнСвед91")]
        public string ПризнСвед91 { get; set; }
                
    }
}
