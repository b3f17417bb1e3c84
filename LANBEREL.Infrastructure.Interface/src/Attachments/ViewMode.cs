/*
 * One view mode, named by the Name attribute of a ViewMode element.
 */
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class ViewMode: IAttachViewMode
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
    }
}
