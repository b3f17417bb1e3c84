using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL.Repositories
{
    /// <summary>
    /// Document queries filtered by TalrefenDocumentQueryParam.
    /// </summary>
    public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, TalrefenDocumentQueryParam>
    {
    }
}
