using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
    /// <summary>
    /// Passes a company exactly when its AnalysisAvaible flag is true, with no per-user
    /// availability filtering of its own.
    /// </summary>
    internal class GetAvaibleAnalysis : CompositeSpecification<ICompany>
    {
        public override bool IsSatisfiedBy(ICompany candidate)
        {
            return candidate.AnalysisAvaible;
        }
    }
}
