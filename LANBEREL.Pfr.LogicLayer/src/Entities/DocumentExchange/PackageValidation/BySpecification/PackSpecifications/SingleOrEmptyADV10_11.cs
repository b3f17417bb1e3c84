/*
 * Fails a package holding more than one document whose type satisfies IsADV_10_11. Zero or one
 * such document passes.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class SingleOrEmptyADV10_11 : SimplePackSpecification
	{
		public SingleOrEmptyADV10_11()
			: base(Text.ErrNumberOfADVPackage)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			if (candidate.Count(p => p.PFRDocumentType.IsADV_10_11()) > 1)
			{
				return false;
			}

			return true;
		}
	}
}
