/*
 * Contract listing the document includes; it offers content loading.
 */
using LANBEREL.UnitOfWork;
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Includes
{
    public interface IDocumentIncludesSet
    {
        IInclude<IDocument> IncludeContent { get; }
    }
}
