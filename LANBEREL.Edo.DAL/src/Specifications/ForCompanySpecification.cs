/*
 * Specification that matches connections belonging to the company given at construction.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public sealed class ForCompanySpecification : CompositeSpecification<IConnection>
    {
        private ICompany _targetCompany;
        public ForCompanySpecification(ICompany company)
        {
            _targetCompany = company;
        }

        public override bool IsSatisfiedBy(IConnection candidate)
        {
            // Companies are compared by Identifier, not by reference, so a different object for
            // the same company still matches; both Company and _targetCompany must be non-null.
            return candidate.Company.Identifier == _targetCompany.Identifier;
        }
    }
}
