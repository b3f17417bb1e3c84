/*
 * Maps repeated section elements, with no wrapping element, onto the Section array.
 */
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormSectionsXML
    {
        [XmlElement("section")]
        public MetaFormSectionXML[] Section { get; set; } 
    }
}
