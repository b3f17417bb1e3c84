/*
 * Specification that matches connections whose company both allows sync and has a non-empty
 * SyncIdentifier; a true flag with a null or empty identifier fails.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class WithAllowSync : CompositeSpecification<IConnection>
    {
        public override bool IsSatisfiedBy(IConnection candidate)
        {
            return candidate.Company.IsAllowSync&& !string.IsNullOrEmpty(candidate.Company.SyncIdentifier);
        }
    }
}
