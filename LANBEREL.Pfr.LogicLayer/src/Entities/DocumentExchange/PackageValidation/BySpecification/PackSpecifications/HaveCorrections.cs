/*
 * Satisfied when the package is non-null and at least one of its documents has Correction set.
 * Null and empty packages fail.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class HaveCorrections : CompositeSpecification<IEnumerable<IDocumentInfo>>
	{
		public override bool IsSatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			return candidate != null && candidate.Any(f => f.Correction);
		}
	}
}
