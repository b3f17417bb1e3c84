using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class DocumentIncludesSet : IDocumentIncludesSet
    {
        /// <summary>
        /// Загружает содержимое документа
        /// </summary>
        public IInclude<IDocument> IncludeContent
        {
            get { return new IncludeContent<IDocument>(); }
        }

        /// <summary>
        /// Загружает подписи документа
        /// </summary>
        public IInclude<IDocument> LoadSignatures
        {
            get { return new DocumentLoadSignatures(); }
        }

        /// <summary>
        /// Загружает вложения документа и их подписи
        /// </summary>
        public IInclude<IDocument> LoadAttachments
        {
            get { return new DocumentLoadAttachments(); }
        }


        /// <summary>
        /// Загружает подписи документа и его вложений, а так же содержимое документа
        /// </summary>
        public IInclude<IDocument> LoadCommon
        {
            // Chains content, signatures and attachments into one include; each getter builds new
            // instances, so the composite never mutates a shared one.
            get { return IncludeContent.With(LoadSignatures).With(LoadAttachments); }
        }
    }
}
