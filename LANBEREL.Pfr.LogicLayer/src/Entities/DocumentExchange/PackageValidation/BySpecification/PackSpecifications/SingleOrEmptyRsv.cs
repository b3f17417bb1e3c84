/*
 * Allows at most one RSV file per package, counting RSV_1 and RSV1_2_2014 together. For example,
 * one of each makes two in all and fails with the number-of-RSV message.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class SingleOrEmptyRsv : SimplePackSpecification
	{
		public SingleOrEmptyRsv()
			: base(Text.ErrNumberOfRSVPackage)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			if (candidate.Count(p => p.PFRDocumentType == PFRDocumentType.RSV_1 || p.PFRDocumentType == PFRDocumentType.RSV1_2_2014) > 1)
			{
				return false;
			}

			return true;
		}
	}
}
