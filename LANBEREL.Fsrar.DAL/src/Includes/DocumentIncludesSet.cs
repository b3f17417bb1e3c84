/*
 * Hands out three document includes: content, signatures, and signatures with their content
 * streams rewound. Each property read returns a new include object.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    class DocumentIncludesSet : IDocumentIncludesSet
    {
        public IInclude<IDocument> IncludeContent
        {
            get { return new DocumentContentInclude(); }
        }

        public IInclude<IDocument> IncludeSignatures
        {
            get { return new DocumentSignaturesInclude(); }
        }

        public IInclude<IDocument> LoadSignatures
        {
            get { return new DocumentSignaturesLoader(); }
        }
    }
}
