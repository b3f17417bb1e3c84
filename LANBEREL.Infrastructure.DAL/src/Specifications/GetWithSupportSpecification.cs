/*
 * Matches companies whose InnString begins with one of eleven fixed two-digit prefixes. For
 * example, "7712..." passes and "7812..." does not.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class GetWithSupportSpecification : CompositeSpecification<ICompany>
	{
		public override bool IsSatisfiedBy(ICompany candidate)
		{
            // The checks stop at the first matching prefix, and each prefix added to this chain
            // widens the set of matching companies.
            return candidate.InnString.StartsWith("77") || candidate.InnString.StartsWith("50") ||
                candidate.InnString.StartsWith("22") || candidate.InnString.StartsWith("23") || 
                candidate.InnString.StartsWith("39") || candidate.InnString.StartsWith("91") ||
                candidate.InnString.StartsWith("58") || candidate.InnString.StartsWith("68") ||
                candidate.InnString.StartsWith("35") || candidate.InnString.StartsWith("42") ||
                candidate.InnString.StartsWith("97");
		}
	}
}
