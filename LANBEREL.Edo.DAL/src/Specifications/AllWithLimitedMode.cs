/*
 * Specification that matches connections whose work Mode is Limited; any other mode fails.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllWithLimitedMode : CompositeSpecification<IConnection>
    {
        public override bool IsSatisfiedBy(IConnection candidate)
        {
            return candidate.Mode == ConnectionWorkMode.Limited;
        }
    }
}
