/*
 * Rejects a calendar event only when both the event's NDS list and the condition list contain
 * NDSFree. Every other event passes.
 */
using System;
using System.Linq;

using LANBEREL.Utility.Specifications;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;


namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class NDSTaxesSpecification : CompositeSpecification<CalendarEvent>
	{
		private NDSEnum[] _conditions;

		public NDSTaxesSpecification(params NDSEnum[] conditions)
		{
			_conditions = conditions;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			return !IsFree(candidate);
		}

		private bool IsFree(CalendarEvent candidate)
		{
			// With conditions {NDSFree} and an event listing NDSFree, IsFree is true and the event
			// is excluded. Reading NDS fetches the event's parameters if they are not cached yet.
			return candidate.NDS.Contains(NDSEnum.NDSFree) && _conditions.Contains(NDSEnum.NDSFree);
		}
	}
}
