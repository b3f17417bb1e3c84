/*
 * Matches companies whose CompanyFullName contains the search name, with both sides lowercased and
 * trimmed.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetByNameSpecification : CompositeSpecification<ICompany>
	{
		protected string _etalonName;


		public GetByNameSpecification(string companyName)
		{
			_etalonName = companyName.ToLower().Trim();
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			// The constructor never leaves _etalonName null, so this branch always returns false.
			if (candidate.CompanyFullName.IsNull())
			{
				return _etalonName == null;
			}
			
			return candidate.CompanyFullName.ToLower().Trim().Contains(_etalonName);
		}
	}
}
