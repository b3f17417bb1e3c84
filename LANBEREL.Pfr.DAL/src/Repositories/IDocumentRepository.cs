using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий документов
    /// </summary>
    public interface IDocumentRepository :
        IQueryObjectRepository<IDocument, IDocumentBuilder, PfrDocumentQueryParam>
    {
    }
}
