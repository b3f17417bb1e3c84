using LANBEREL.CalviNia.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.DAL.Repositories
{
    /// <summary>
    /// Document queries filtered by CalviNiaDocumentQueryParam.
    /// </summary>
    public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, CalviNiaDocumentQueryParam>
    {
    }
}
