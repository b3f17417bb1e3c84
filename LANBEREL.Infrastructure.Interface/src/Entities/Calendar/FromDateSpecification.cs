/*
 * Accepts calendar events whose start Date is on or after the given moment. The bound is
 * inclusive, and EndDate is never consulted.
 */
using System;

using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class FromDateSpecification : CompositeSpecification<CalendarEvent>
	{
		private DateTime _fromDate;

		public FromDateSpecification(DateTime fromDate)
		{
			_fromDate = fromDate;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			return candidate.Date >= _fromDate;
		}
	}
}
