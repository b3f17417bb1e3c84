/*
 * One schema entry, named by the Name attribute of a Shema XML element.
 */
using System.Xml.Serialization;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class Shema: IAttachShemaInfo
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
    }
}
