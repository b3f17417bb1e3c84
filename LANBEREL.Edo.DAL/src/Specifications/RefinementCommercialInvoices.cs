/*
 * Exchange type is not checked here, and the refinement selection pairs this filter with
 * OutCommercialInvoices for that. All three conditions must hold on the same transaction, so a
 * committed outgoing transaction of another type together with an awaiting NoteOfClarification
 * does not match.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;


namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Matches exchanges that have a committed outgoing NoteOfClarification transaction.
    /// </summary>
    public class RefinementCommercialInvoices : CompositeSpecification<IDocumentExchange>
    {
         public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.RelatedTransactions.Any(
                   t =>
                   t.Direction == TransactionDirection.Out &&
                   t.Type == TransactionType.NoteOfClarification &&
                   t.Status == TransactionStatus.Commited);
        }
    }
}
