/*
 * Provides four date filters over document exchanges, all inclusive at the bound. The created
 * variants compare calendar days only. The processed variants use the first transaction's
 * ReceiveDate when it is incoming or SendDate when it is outgoing, comparing full timestamps. When
 * that date is missing, or the direction is neither value, they fall back to the creation day.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public sealed class ExchangesProcessedAfterDate : CompositeSpecification<IDocumentExchange>
	{
		private DateTime _date;

		public ExchangesProcessedAfterDate(DateTime date)
		{
			_date = date;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			switch(candidate.FirstTransaction.Direction)
			{
				case TransactionDirection.In:
					if(candidate.FirstTransaction.ReceiveDate.HasValue)
					{
						return candidate.FirstTransaction.ReceiveDate.Value >= _date;
					}
					// break leads to the creation-date fallback below instead of returning false.
					break;
				case TransactionDirection.Out:
					if(candidate.FirstTransaction.SendDate.HasValue)
					{
						return candidate.FirstTransaction.SendDate.Value >= _date;
					}
					break;
				default:
					break;
			}

			// In the fallback, time of day is dropped on both sides. For example, with _date at 10
			// March 14:00, an exchange with no dates created at 09:00 that day matches. Had its
			// SendDate been 09:00, it would not.
			return candidate.CreationDate.Date >= _date.Date;
		}
	}

	public sealed class ExchangesCreatedAfterDate : CompositeSpecification<IDocumentExchange>
	{
		private DateTime _date;

		public ExchangesCreatedAfterDate(DateTime date)
		{
			_date = date;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			// With _date at 23:59, an exchange created at 00:01 on the same day still matches.
			return candidate.CreationDate.Date >= _date.Date;
		}
	}

	public sealed class ExchangesProcessedBeforeDate : CompositeSpecification<IDocumentExchange>
	{
		private DateTime _date;

		public ExchangesProcessedBeforeDate(DateTime date)
		{
			_date = date;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			switch(candidate.FirstTransaction.Direction)
			{
				case TransactionDirection.In:
					if(candidate.FirstTransaction.ReceiveDate.HasValue)
					{
						return candidate.FirstTransaction.ReceiveDate.Value <= _date;
					}
					break;
				case TransactionDirection.Out:
					if(candidate.FirstTransaction.SendDate.HasValue)
					{
						return candidate.FirstTransaction.SendDate.Value <= _date;
					}
					break;
				default:
					break;
			}

			// This mirrors the after-date fallback: creation at 20:00 on the bound day matches a
			// bound of 08:00 that day.
			return candidate.CreationDate.Date <= _date.Date;
		}
	}

	public sealed class ExchangesCreatedBeforeDate : CompositeSpecification<IDocumentExchange>
	{
		private DateTime _date;

		public ExchangesCreatedBeforeDate(DateTime date)
		{
			_date = date;
		}

		public override bool IsSatisfiedBy(IDocumentExchange candidate)
		{
			return candidate.CreationDate.Date <= _date.Date;
		}
	}

}
