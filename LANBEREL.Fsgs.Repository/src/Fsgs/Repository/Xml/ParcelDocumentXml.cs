/*
 * Describes one parcel document by identifier and type attributes, with zero or more signatures
 * written as sibling подпись elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ParcelDocumentXml
    {
        [XmlElement("подпись")]
        public List<ParcelSignatureXml> Signatures { get; set; }

        [XmlAttribute("идентификаторДокумента")]
        public string Identificator { get; set; }

        [XmlAttribute("типДокумента")]
        public string Type { get; set; }
    }
}
