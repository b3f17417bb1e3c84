/*
 * Include factory for document exchanges. Each property read creates a new include: one for the
 * related documents' signatures, the other for attachment content and signatures.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class DocumentExchangeIncludesSet : IDocumentExchangeIncludesSet
    {
        public IInclude<IDocumentExchange> LoadDocumentSignatures
        {
            get { return new LoadDocumentSignatures(); }
        }

        public IInclude<IDocumentExchange> LoadDocumentAttachments
        {
            get { return new LoadDocumentAttachments(); }
        }
    }
}
