/*
 * Exposes three document includes, for content, signatures and the related connection. Each
 * decorator registers one IDocument member through _include.With in Configurate, and each property
 * read returns a new instance.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Includes
{
    class DocumentIncludesSet : IDocumentIncludesSet
    {
        public IInclude<IDocument> LoadContent
        {
            get
            {
                return new IncludeContent<IDocument>();
            }
        }

        public IInclude<IDocument> LoadSignatures
        {
            get
            {
                return new DocumentLoadSignatures();
            }
        }

        public IInclude<IDocument> LoadConnection
        {
            get
            {
                return new DocumentLoadConnection();
            }
        }
    }

    class DocumentLoadConnection : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            // This registers RelatedConnectionIdentifier, which on DocumentEntity is a cast of a
            // nullable field.
            _include.With(o => o.RelatedConnectionIdentifier);
        }
    }

    class DocumentLoadSignatures : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o=>o.Signatures);
        }
    }
}
