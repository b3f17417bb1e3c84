/*
 * Matches companies whose CompanyShortName contains the search name, with both sides lowercased
 * and trimmed.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetByShortNameSpecification : CompositeSpecification<ICompany>
	{
		protected string _etalonName;


		public GetByShortNameSpecification(string companyName)
		{
			_etalonName = companyName.ToLower().Trim();
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			// A null or empty short name never matches, even though an empty search name would
			// otherwise match everything.
			if (string.IsNullOrEmpty(candidate.CompanyShortName))
			{
				return false;
			}

            return candidate.CompanyShortName.ToLower().Trim().Contains(_etalonName);
		}
	}
}
