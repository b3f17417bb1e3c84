using System;
using System.Linq;

using LANBEREL.Utility.Specifications;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class OtherTaxesSpecification : CompositeSpecification<CalendarEvent>
	{
		private OtherTaxesEnum[] _conditions;

		public OtherTaxesSpecification(params OtherTaxesEnum[] conditions)
		{
			_conditions = conditions;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			// An event with no other taxes listed, or one marked None, applies to everyone;
			// otherwise at least one of its taxes must be among the conditions.
			return !candidate.OtherTaxes.Any() || candidate.OtherTaxes.Contains(OtherTaxesEnum.None) || candidate.OtherTaxes.Any(e => _conditions.Contains(e));
		}
	}
}
