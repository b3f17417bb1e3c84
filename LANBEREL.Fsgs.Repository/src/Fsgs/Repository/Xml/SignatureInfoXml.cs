/*
 * Links a signature file name to its role, both as XML attributes.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class SignatureInfoXml
    {
        [XmlAttribute("имяФайла")]
        public string FileName { get; set; }

        [XmlAttribute("роль")]
        public string Role { get; set; }
    }
}
