/*
 * Builds include chains for document exchanges; every property read creates new include objects,
 * so callers never share instances.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class DocumentExchangeIncludesSet : IDocumentExchangeIncludesSet
    {
        #region IDocumentExchangeIncludesSet Members

        public IInclude<IDocumentExchange> LoadTransactions
        {
            get
            {
                // Joins the MIME and zip stream rewinds into one chain with With.
                return new ExchangeLoadMimeTransactions().With(new ExchangeLoadZipTransactions());
            }
        }

        public IInclude<IDocumentExchange> LoadDocuments
        {
            get
            {
                return new ExchangeLoadDocuments();
            }
        }

        public IInclude<IDocumentExchange> LoadToSendRecieve
        {
            // Calls the two getters above, so it gets fresh instances and chains the documents
            // after the transactions.
            get { return LoadTransactions.With(LoadDocuments); }
        }

        public IInclude<IDocumentExchange> LoadAttachments
        {
            get
            {
                return new ExchangeLoadAttachments();
            }
        }

        #endregion
    }
}
