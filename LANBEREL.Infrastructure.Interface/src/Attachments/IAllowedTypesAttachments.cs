/*
 * Read-only sequence of the attachment types a document permits.
 */
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAllowedTypesAttachments 
    {
        IEnumerable<IAllowedType> AllowedTypes { get; }
    }
}
