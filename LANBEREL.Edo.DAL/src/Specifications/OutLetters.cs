/*
 * The outbound exchange selection joins this filter by Or with outgoing commercial invoices, and
 * the renounced outbound letter selection builds on that union. Non-letter exchanges are rejected
 * before scanning, and a letter whose SentNotification transactions are all incoming does not
 * match.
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
	/// Matches a letter exchange with at least one outgoing SentNotification transaction.
	/// </summary>
	public class OutLetters : CompositeSpecification<IDocumentExchange>
	{

		#region ISpecification<IDocumentExchange> Members

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			if(candidate.Type==DocumentExchangeType.Letter)
			{
				return candidate.RelatedTransactions.Any(t => t.Type==TransactionType.SentNotification && t.Direction==TransactionDirection.Out);
			}
			return false;
		}

		#endregion
	}
}
