/*
 * Hands out single-step document includes for content, signatures, the related connection and
 * attachments; each property read returns a new instance.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class DocumentIncludesSet : IDocumentIncludesSet
    {
        public IInclude<IDocument> LoadContent
        {
            // Content loading uses the generic include rather than a document-specific class.
            get { return new IncludeContent<IDocument>(); }
        }

        public IInclude<IDocument> LoadSignatures
        {
            get { return new DocumentLoadSignatures(); }
        }

        public IInclude<IDocument> LoadConnection
        {
            get { return new DocumentLoadConnection(); }
        }

        public IInclude<IDocument> LoadAttachments
        {
            get { return new DocumentLoadAttachments();}
        }
    }
}
