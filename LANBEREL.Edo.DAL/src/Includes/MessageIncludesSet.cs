/*
 * Message include factory; each property read returns a fresh include, one for the MIME content
 * and one for the zip content.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class MessageIncludesSet : IMessageIncludesSet
    {
        public IInclude<IMessage> IncludeMimeContent
        {
            get { return new MessageIncludeMimeContent(); }
        }

        public IInclude<IMessage> IncludeZipContent
        {
            get { return new MessageIncludeZipContent(); }
        }
    }
}
