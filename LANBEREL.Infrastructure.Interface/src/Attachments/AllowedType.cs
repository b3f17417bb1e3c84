/*
 * One permitted attachment type, named by the Name attribute of an AllowedType XML element.
 */
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class AllowedType: IAllowedType
    {
        #region IAllowedType Members

        [XmlAttribute("Name")]
        public string Name { get; set; }

        #endregion
    }
}
