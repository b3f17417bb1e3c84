/*
 * Accepts calendar events whose start Date is on or before the given moment. A bound of 31 Mar
 * 00:00 rejects an event at 10:00 that day.
 */
using System;

using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class ToDateSpecification : CompositeSpecification<CalendarEvent>
	{
		private DateTime _toDate;

		public ToDateSpecification(DateTime toDate)
		{
			_toDate = toDate;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			return candidate.Date <= _toDate;
		}
	}
}
