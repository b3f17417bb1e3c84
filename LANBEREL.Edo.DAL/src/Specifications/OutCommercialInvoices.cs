using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Обмен счетами-фактурами, содержащий исходящие транзакции
    /// </summary>
    public class OutCommercialInvoices : CompositeSpecification<IDocumentExchange>
    {
        /// <summary>
        /// Only exchanges of type CommercialInvoice can match; every other type gives false.
        /// </summary>
        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            if (candidate.Type == DocumentExchangeType.CommercialInvoice)
            {
                // Uses the same transaction type as the input variant and differs only in
                // requiring direction Out.
                return candidate.RelatedTransactions
                    .Any(t => t.Type == TransactionType.Outgoing &&
                              t.Direction == TransactionDirection.Out);
            }
            return false;
        }
    }
}
