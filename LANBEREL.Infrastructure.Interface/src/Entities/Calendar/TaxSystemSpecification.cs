using System;
using System.Linq;

using LANBEREL.Utility.Specifications;

using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class TaxSystemSpecification : CompositeSpecification<CalendarEvent>
	{
		private TaxationSystemEnum[] _conditions;

		public TaxSystemSpecification(params TaxationSystemEnum[] conditions)
		{
			_conditions = conditions;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			// An empty list or None matches every regime; for example, an event listing only
			// one regime passes only if that regime is among the conditions.
			return !candidate.TaxationSystem.Any() || candidate.TaxationSystem.Contains(TaxationSystemEnum.None) || candidate.TaxationSystem.Any(e => _conditions.Contains(e));
		}
	}
}
