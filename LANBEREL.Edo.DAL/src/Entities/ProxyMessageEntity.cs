/*
 * Message that fills its MIME and archive content from the given callbacks; its change flags
 * follow the proxies' loaded state.
 */
using System;
using System.IO;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class ProxyMessageEntity : AbstractMessage
    {
        public ProxyMessageEntity(Action<Stream> getContent, Action<Stream> getArchiveContent)
            : base(getContent, getArchiveContent)
        {
            
        }
    }
}
