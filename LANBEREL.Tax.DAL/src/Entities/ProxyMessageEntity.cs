/*
 * Message whose content and archived content are filled by caller-supplied delegates.
 */
using System;
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    public class ProxyMessageEntity : AbstractMessage
    {
        public ProxyMessageEntity(Action<Stream> getContent, Action<Stream> getArchiveContent) : base(getContent, getArchiveContent)
        {
        }
    }
}
