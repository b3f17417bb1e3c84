/*
 * The attachment types a document permits. Each repeated AllowedType element becomes one list
 * entry, and the entries are exposed to callers as IAllowedType items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class AllowedTypesAttachments: IAllowedTypesAttachments
    {
        #region IAllowedTypesAttachments Members

        [XmlElement("AllowedType")]
        public List<AllowedType> AllowedTypes
        {
            get;
            set;
        }

        IEnumerable<IAllowedType> IAllowedTypesAttachments.AllowedTypes
        {
            get
            {
                return AllowedTypes.Cast<IAllowedType>();
            }
        }

        #endregion
    }
}
