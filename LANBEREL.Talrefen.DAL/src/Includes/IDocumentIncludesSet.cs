/*
 * Contract exposing the include that brings in a document's Content stream.
 */
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL.Includes
{
    public interface IDocumentIncludesSet
    {
        IInclude<IDocument> IncludeContent { get; }
    }
}
