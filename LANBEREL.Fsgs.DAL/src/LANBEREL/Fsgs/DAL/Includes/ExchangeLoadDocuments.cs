/*
 * Exchange include that walks every transaction of an exchange and applies one
 * signatures-plus-content include to each document, without touching attachments, then returns the
 * transactions.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class ExchangeLoadDocuments : DecoratorInclude<IDocumentExchange>
    {
        private IInclude<IDocument> _loadDocuemnt;

        public ExchangeLoadDocuments()
        {
            // Built once in the constructor and reused for every document the walk reaches.
            _loadDocuemnt = new DocumentLoadSignatures().With(new IncludeContent<IDocument>());
        }

        protected override void Configurate()
        {
            _include.With(o =>
                              {
                                  foreach (ITransaction transaction in o.Transactions)
                                  {
                                      foreach (IDocument document in transaction.Documents)
                                      {
                                          _loadDocuemnt.Include(document);
                                      }
                                  }
                                  return o.Transactions;
                              });
        }
    }
}
