/*
 * Builds composite filters over calendar events. GetForTaxSystems flattens the regimes, other
 * taxes and NDS entries of all given systems into arrays. It then joins four specifications with
 * And, the last of which checks payer types. GetForDateRange combines the bounds that are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class CalendarEventSpecificationSet
	{
		/// <summary>
		/// Each read returns a new instance. The class holds no fields, so any instance behaves the
		/// same.
		/// </summary>
		public static CalendarEventSpecificationSet Instance
		{
			get
			{
				return new CalendarEventSpecificationSet();
			}
		}

		public ISpecification<CalendarEvent> GetForTaxSystems(IEnumerable<ITaxSystem> systems, IEnumerable<TaxpayerTypeEnum> types)
		{
			// ToArray evaluates the flattened sequences now, so later changes to the systems do
			// not alter the returned filter.
			return new TaxSystemSpecification(systems.SelectMany(s => s.TaxationSystem).ToArray())
				.And(new OtherTaxesSpecification(systems.SelectMany(s => s.OtherTaxes).ToArray()))
				.And(new NDSTaxesSpecification(systems.SelectMany(s => s.NdsTaxes).ToArray()))
				.And(new TaxpayerTypeSpecification(types.ToArray()));
		}

		public ISpecification<CalendarEvent> GetForDateRange(DateTime? fromDate, DateTime? toDate)
		{
			// When both dates are null, the method returns null, so callers must handle the case
			// where there is no filter. With bounds of 1 Jan and 31 Mar, an event dated 15 Feb
			// passes and one dated 1 Apr fails.
			ISpecification<CalendarEvent> spec = null;
			if (fromDate.HasValue)
			{
				var fromSpec = new FromDateSpecification(fromDate.Value);
				if (spec != null)
					spec = spec.And(fromSpec);
				else
					spec = fromSpec;
			}

			if (toDate.HasValue)
			{
				var toSpec = new ToDateSpecification(toDate.Value);
				if (spec != null)
					spec = spec.And(toSpec);
				else
					spec = toSpec;
			}

			return spec;
		}
	}
}
