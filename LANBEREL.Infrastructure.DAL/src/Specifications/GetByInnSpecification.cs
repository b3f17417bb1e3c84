/*
 * Matches companies whose InnString contains the given inn text, with both sides lowercased and
 * trimmed.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetByInnSpecification : CompositeSpecification<ICompany>
	{
		private string _inn;

		public GetByInnSpecification(string inn)
		{
			if (inn != null)
			{
				_inn = inn.ToLower().Trim();
			}
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			// A null candidate matches only when no inn was given. A null inn matches no company.
			if (candidate == null)
			{
				return _inn == null;
			}
			
			return _inn != null && (candidate.InnString.ToLower().Trim().Contains(_inn));
		}
	}
}
