/*
 * Maps one file name to the XML attribute имяФайла when serialized.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ContentInfoXml
    {
        [XmlAttribute("имяФайла")]
        public string FileName { get; set; }
    }
}
