using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Document queries filtered by TalrefenDocumentQueryParam; the repository set hands it out
    /// beside the connection repository.
    /// </summary>
    public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, TalrefenDocumentQueryParam>
    {
    }
}
