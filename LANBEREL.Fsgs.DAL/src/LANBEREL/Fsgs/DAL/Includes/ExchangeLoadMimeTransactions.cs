/*
 * Exchange include that sets every transaction's MimeContent position back to 0, so a later read
 * starts at the beginning of the content, and returns the transactions.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class ExchangeLoadMimeTransactions : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                              {
                                  foreach (ITransaction item in o.Transactions)
                                  {
                                      item.MimeContent.Position = 0;
                                  }
                                  return o.Transactions;
                              });
        }
    }
}
