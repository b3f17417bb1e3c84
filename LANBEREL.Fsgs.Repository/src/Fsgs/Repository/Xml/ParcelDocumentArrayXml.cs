/*
 * Groups a document-flow identifier with the parcel's documents; each list item is written as its
 * own документ element, with no wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ParcelDocumentArrayXml
    {
        [XmlElement("идентификаторДокументооборота")]
        public string DocFlowId { get; set; }

        [XmlElement("документ")]
        public List<ParcelDocumentXml> Documents { get; set; }
    }
}
