using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	/// <summary>
	/// Matches letter exchanges where an incoming reject transaction carries a signature rejection.
	/// </summary>
	public class RenouncedLetters : CompositeSpecification<IDocumentExchange>
	{
		#region ISpecification<IDocumentExchange> Members

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			if(candidate.Type!=DocumentExchangeType.LetterExchange)
			{
				return false;
			}

			// Only the first incoming RejectLetter transaction is inspected; outgoing ones are
			// skipped entirely.
			var transaction = candidate.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.RejectLetter && t.Direction==TransactionDirection.In);

			if(transaction.IsNull())
			{
				return false;
			}

			return transaction.RelatedDocuments.Any(d => d.Type == DocumentType.SignatureRejection);
		}

		#endregion
	}
}
