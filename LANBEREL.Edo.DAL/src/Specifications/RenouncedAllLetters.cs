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
	/// Matches letter exchanges rejected by signature, with the reject transaction in either
	/// direction.
	/// </summary>
	public class RenouncedAllLetters : CompositeSpecification<IDocumentExchange>
	{
		#region ISpecification<IDocumentExchange> Members

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			if(candidate.Type!=DocumentExchangeType.Letter)
			{
				return false;
			}

			// Only the first ResignRejected transaction is inspected; later ones are ignored even if
			// they carry a rejection.
			var transaction = candidate.RelatedTransactions.FirstOrDefault(t=>t.Type==TransactionType.ResignRejected);

			if(transaction.IsNull())
			{
				return false;
			}

			return transaction.RelatedDocuments.Any(d=>d.Type==DocumentType.NoteSignReject);
		}

		#endregion
	}
}
