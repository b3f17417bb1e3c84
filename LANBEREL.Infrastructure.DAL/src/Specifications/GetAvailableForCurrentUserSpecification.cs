/*
 * Lets a company pass when per-user restrictions are off, or when its Identifier equals that of
 * any company in the current user's available list.
 */
using System.Linq;
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetAvailableForCurrentUserSpecification : CompositeSpecification<ICompany>
	{
		protected IApplicationDataState _applicationDataState;


		public GetAvailableForCurrentUserSpecification(IApplicationDataState applicationDataState)
		{
			_applicationDataState = applicationDataState;
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			if (!_applicationDataState.UseCurrentUserRestrictions)
			{
				return true;
			}

			// The list is read on every call and is not cached.
			return _applicationDataState
				.CompaniesAvailableForCurrentUser
                .Any(c => c.Identifier == candidate.Identifier);
		}
	}
}
