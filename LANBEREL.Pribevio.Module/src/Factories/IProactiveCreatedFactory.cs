/*
 * Builds a document from raw content and a connection, tagged with the given identifier.
 */
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Factories
{
    public interface IProactiveCreatedFactory
    {
        IDocument CreateApproveSocialAssist(byte[] content, IConnection connection, string identifier);
    }
}
