using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    /// <summary>
    /// Exchange include that sets every transaction's ZipContent position back to 0, so a later
    /// read starts at the beginning of the content, and returns the transactions.
    /// </summary>
    internal class ExchangeLoadZipTransactions : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                              {
                                  foreach (ITransaction transaction in o.Transactions)
                                  {
                                      transaction.ZipContent.Position = 0;
                                  }
                                  return o.Transactions;
                              });
        }
    }
}
