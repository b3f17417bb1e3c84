/*
 * Pairs a document identifier with a file name as two child elements; the empty constructor serves
 * XmlSerializer, and the other fills both.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class PackItemXml
    {
        [XmlElement("идентификаторДокумента")]
        public string DocumentID { get; set; }

        [XmlElement("имяФайла")]
        public string FileName { get; set; }

        public PackItemXml()
        {
            
        }

        public PackItemXml(string documentID, string fileName)
        {
            DocumentID = documentID;
            FileName = fileName;
        }
    }
}
