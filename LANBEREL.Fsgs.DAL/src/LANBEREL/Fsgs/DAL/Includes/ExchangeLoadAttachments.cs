/*
 * Exchange include that walks every transaction and document of an exchange. It applies a
 * signatures-plus-content document include to each document and to each of its attachments, then
 * returns the transactions from the lambda.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class ExchangeLoadAttachments: DecoratorInclude<IDocumentExchange>
    {
        private IInclude<IDocument> _loadDocuemnt;

        public ExchangeLoadAttachments()
        {
            // One chain is built per instance and reused for every document and attachment in the
            // walk.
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
                                          foreach (IDocument attachment in document.Attachments)
                                          {

                                              // Attachments are handled before the document that
                                              // owns them.
                                              _loadDocuemnt.Include(attachment);
                                          }
                                          _loadDocuemnt.Include(document);
                                      }
                                  }
                                  
                                  return o.Transactions;
                              });
        }
    }
}
