/*
 * Specification that matches connections whose company is not flagged IsArchive; the connection's
 * Company must be non-null.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public sealed class ForNotArchiveCompany : CompositeSpecification<IConnection>
    {
        public override bool IsSatisfiedBy(IConnection candidate)
        {
            return !candidate.Company.IsArchive;
        }
    }
}
