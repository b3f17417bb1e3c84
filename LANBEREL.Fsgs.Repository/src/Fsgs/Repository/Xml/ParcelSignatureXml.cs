/*
 * One signature: its role goes in an attribute, and its content is the element's text.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ParcelSignatureXml
    {
        [XmlAttribute("роль")]
        public string Role { get; set; }

        [XmlText]
        public string Content { get; set; }
    }
}
