/*
 * Limits a package set to at most one ADV-6-2 and at most one ADV-6-3, counting each type across
 * the whole set.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class SingleOrEmptyAdv6_2_3 : SimplePackSpecification
	{
		public SingleOrEmptyAdv6_2_3()
			: base(Text.ErrNumberOfADV_6_Package)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// ADV-6-2 and ADV-6-3 are counted separately, so one of each passes.
			if (candidate.Count(p => p.PFRDocumentType == PFRDocumentType.ADV_6_2) > 1 ||
				candidate.Count(p => p.PFRDocumentType == PFRDocumentType.ADV_6_3) > 1)
			{
				return false;
			}

			// An empty set, or a set with neither type, passes because both counts are zero.
			return true;
		}
	}
}
