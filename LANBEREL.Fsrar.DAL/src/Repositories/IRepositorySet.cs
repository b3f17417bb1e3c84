/*
 * Pairs the connection and document repositories, so callers get both from one set.
 */
namespace LANBEREL.Fsrar.DAL.Repositories
{
    public interface IRepositorySet
    {
        IConnectionRepository ConnectionRepository { get; }

        IDocumentRepository DocumentRepository { get; }
    }
}
