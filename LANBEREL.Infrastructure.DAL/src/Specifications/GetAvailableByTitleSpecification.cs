/*
 * Matches companies whose TitleWithComment contains the search title, with both sides lowercased
 * and trimmed.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetAvailableByTitleSpecification : CompositeSpecification<ICompany>
	{
		protected string _etalonTitle;


		public GetAvailableByTitleSpecification(string title)
		{
			// A null title throws here. An empty title matches any company.
			_etalonTitle = title.ToLower().Trim();
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			return candidate.TitleWithComment.ToLower().Trim().Contains(_etalonTitle);
		}
	}
}
