/*
 * Builds a document from raw content for a connection, using the given version string.
 */
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Factories
{
    public interface IRegistryCreatedFromElnFactory
    {
        IDocument Create(byte[] content, IConnection connection, string version);
    }
}
