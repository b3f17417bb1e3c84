/*
 * Matches archived companies. CompanySpecificationsSet negates it with Not() to select companies
 * that are not archived.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class IsArchiveCompanySpecification : CompositeSpecification<ICompany>
	{
		public override bool IsSatisfiedBy(ICompany candidate)
		{
			return candidate.IsArchive;
		}
	}
}
