namespace LANBEREL.Talrefen.DAL.Repositories
{
    /// <summary>
    /// Exposed through ITalrefenDalFacade.Repositories, with one repository for each entity type.
    /// </summary>
    public interface IRepositorySet
    {
        IDocumentRepository DocumentRepository { get; }
        IConnectionRepository ConnectionRepository { get; }
    }
}
