/*
 * Declares an identifier for a connection together with a read-only flag.
 */
namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IInaccessibleConnectionInfo
    {
		string ConnectionIdentifier { get; set; }
		bool IsReadOnly { get; set; }
    }
}
