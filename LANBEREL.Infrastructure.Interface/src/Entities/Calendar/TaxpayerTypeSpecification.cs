using System;
using System.Linq;

using LANBEREL.Utility.Specifications;

using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class TaxpayerTypeSpecification : CompositeSpecification<CalendarEvent>
	{
		private TaxpayerTypeEnum[] _conditions;

		public TaxpayerTypeSpecification(params TaxpayerTypeEnum[] conditions)
		{
			_conditions = conditions;
		}

		public override bool IsSatisfiedBy(CalendarEvent candidate)
		{
			// An empty list or None means the event is for every payer type; otherwise the
			// event and the conditions must share at least one type.
			return !candidate.TaxpayerType.Any() || candidate.TaxpayerType.Contains(TaxpayerTypeEnum.None) || candidate.TaxpayerType.Any(e => _conditions.Contains(e));
		}
	}
}
