/*
 * Hands out document includes; each read of IncludeContent returns a fresh DocumentContentInclude.
 */
using LANBEREL.UnitOfWork;
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Includes
{
    class DocumentIncludesSet : IDocumentIncludesSet
    {
        public IInclude<IDocument> IncludeContent
        {
            get { return new DocumentContentInclude(); }
        }
    }
}
