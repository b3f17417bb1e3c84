/*
 * Pairs a connection identifier with a read-only flag.
 */
namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class InaccessibleConnectionInfo : IInaccessibleConnectionInfo
    {
        public string ConnectionIdentifier { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
