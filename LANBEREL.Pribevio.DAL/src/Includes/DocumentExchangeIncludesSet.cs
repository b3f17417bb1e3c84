/*
 * Builds the includes for document exchanges. LoadTransactions chains two decorators, and each one
 * walks every transaction of the exchange and rewinds one of its streams: the MIME content or the
 * package content. LoadDocuments walks every document of every transaction and applies a combined
 * signatures-and-content include to each. Every decorator returns o.Transactions from its lambda,
 * and each property read builds a fresh include chain.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Includes;
namespace LANBEREL.Pribevio.DAL.Includes
{
    class DocumentExchangeIncludesSet : IDocumentExchangeIncludesSet
    {
        public IInclude<IDocumentExchange> LoadTransactions
        {
            get
            {
                // The MIME decorator is combined with the ZIP one through With, so loading
                // transactions rewinds both streams of each transaction.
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
    }

    class ExchangeLoadDocuments : DecoratorInclude<IDocumentExchange>
    {
        private IInclude<IDocument> _loadDocuemnt;
        public ExchangeLoadDocuments()
        {
            // Built once per decorator instance, this combines the signature include with the
            // content include for IDocument.
            _loadDocuemnt = new DocumentLoadSignatures()
                                .With(new IncludeContent<IDocument>());
        }

        protected override void Configurate()
        {
            _include.With(o=>
                { 
                    // This is a nested walk: an exchange with 2 transactions of 3 documents each
                    // runs Include 6 times.
                    foreach (var transaction in o.Transactions)
	                {
                        foreach (var document in transaction.Documents)
	                    {
                            _loadDocuemnt.Include(document);
	                    }
	                }
                    return o.Transactions;
                });
        }
    }

    class ExchangeLoadMimeTransactions : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                foreach (var transaction in o.Transactions)
                {
                    // The position is set to 0 so the MIME stream is read from its start.
                    transaction.MimeContent.Position = 0;
                }
                return o.Transactions;
            });
        }
    }

    class ExchangeLoadZipTransactions : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                foreach (var transaction in o.Transactions)
                {
                    // The package stream is rewound to 0 for the same reason as the MIME stream in
                    // the decorator above.
                    transaction.PackageContent.Position = 0;
                }
                return o.Transactions;
            });
        }
    }
}
