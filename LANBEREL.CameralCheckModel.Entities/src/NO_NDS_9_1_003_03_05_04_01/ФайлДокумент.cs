/*
 * Maps the Документ element for the NO_NDS_9_1_003_03_05_04_01 root: an optional КнигаПрод child
 * and three string attributes. A missing child leaves КнигаПрод null, which the root's Листы2 and
 * Лист3 getters test for.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class ФайлДокумент
    {
        [System.Xml.Serialization.XmlElementAttribute("КнигаПрод")]
        public ФайлДокументКнигаПрод КнигаПрод { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Индекс")]
        public string Индекс { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомКорр")]
        public string НомКорр { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ПризнСвед9")]
        public string ПризнСвед9 { get; set; }
    }
}
