/*
 * Returns true for a letter exchange only when an incoming ResignRejected transaction is found and
 * it holds a NoteSignReject document. Non-letters return false at once. Without such a
 * transaction, the IsNull check returns false before RelatedDocuments is read. RenouncedAllLetters
 * differs only in ignoring direction.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class RenouncedLetters : CompositeSpecification<IDocumentExchange>
	{
		#region ISpecification<IDocumentExchange> Members

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			if(candidate.Type!=DocumentExchangeType.Letter)
			{
				return false;
			}

			// Only the first incoming ResignRejected transaction is inspected; outgoing ones are
			// skipped entirely.
			var transaction = candidate.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.ResignRejected && t.Direction==TransactionDirection.In);

			if(transaction.IsNull())
			{
				return false;
			}

			return transaction.RelatedDocuments.Any(d => d.Type == DocumentType.NoteSignReject);
		}

		#endregion
	}
}
