/*
 * Holds one document entry of a package description for XmlSerializer, using Cyrillic XML names.
 * Attributes carry the id, types, encryption and compression flags and original file name. Nested
 * elements carry the content and the signatures.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("документ")]
    public class DocumentInfoXml
    {
        public DocumentInfoXml()
        {
            // Starting with an empty list lets signatures be added at once. Each item is written
            // as a sibling подпись element with no wrapper, so zero signatures write nothing.
            Signatures = new List<SignatureInfoXml>();
        }

        [XmlAttribute("идентификаторДокумента")]
        public string ID { get; set; }

        [XmlAttribute("типДокумента")]
        public string DocumentType { get; set; }

        [XmlAttribute("типСодержимого")]
        public string ContentType { get; set; }

        [XmlAttribute("зашифрован")]
        public bool IsCrypted { get; set; }

        [XmlAttribute("сжат")]
        public bool IsZipped { get; set; }

        [XmlAttribute("исходноеИмяФайла")]
        public string OriginalFileName { get; set; }

        [XmlElement("содержимое")]
        public ContentInfoXml Content { get; set; }

        [XmlElement("подпись")]
        public List<SignatureInfoXml> Signatures { get; set; }
    }
}
