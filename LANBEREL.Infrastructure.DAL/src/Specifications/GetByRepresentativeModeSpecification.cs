/*
 * Matches companies whose RepresentativeMode equals the mode given at construction.
 * CompanySpecificationsSet joins two of these with Or to accept either mode.
 */
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetByRepresentativeModeSpecification : CompositeSpecification<ICompany>
	{
		private RepresentativeModeEnum _mode;


		public GetByRepresentativeModeSpecification(RepresentativeModeEnum mode)
		{
			_mode = mode;
		}


		public override bool IsSatisfiedBy(ICompany candidate)
		{
			return candidate.RepresentativeMode == _mode;
		}
	}
}
