/*
 * Matches companies whose CertificateState is Expiring, with no per-user availability filtering of
 * its own.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetWithExpiringCertSpecification : CompositeSpecification<ICompany>
	{
		public override bool IsSatisfiedBy(ICompany candidate)
		{
			return candidate.CertificateState == CertificateStatus.Expiring;
		}
	}
}
