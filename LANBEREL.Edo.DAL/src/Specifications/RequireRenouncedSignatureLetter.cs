/*
 * Matches letter exchanges having an outgoing ResignRejected transaction still in Awaiting status,
 * with all three tests applied to one transaction. The set joins it with the inbound filter, so a
 * match also needs an incoming SentNotification.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class RequireRenouncedSignatureLetter : CompositeSpecification<IDocumentExchange>
	{
		#region ISpecification<IDocumentExchange> Members

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			if(candidate.Type!=DocumentExchangeType.Letter)
			{
				return false;
			}

			return candidate.RelatedTransactions.Any(t => t.Type==TransactionType.ResignRejected && t.Direction==TransactionDirection.Out && t.Status==TransactionStatus.Awaiting);
		}

		#endregion
	}
}
