/*
 * Pairs the document and connection repositories that are handed out together.
 */
namespace LANBEREL.CalviNia.DAL.Repositories
{
    public interface IRepositorySet
    {
        IDocumentRepository DocumentRepository { get; }

        IConnectionRepository ConnectionRepository { get; }
    }
}
