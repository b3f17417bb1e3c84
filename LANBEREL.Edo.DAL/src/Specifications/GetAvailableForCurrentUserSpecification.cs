/*
 * Specification that matches connections the current user may see. It reads the shared application
 * state on every call, so later changes to that state apply to instances that already exist.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class GetAvailableForCurrentUserSpecification : CompositeSpecification<IConnection>
    {
        /// <summary>
        /// Состояния приложения
        /// </summary>
        protected IApplicationDataState _appState;

        public GetAvailableForCurrentUserSpecification(IApplicationDataState appState)
        {
            _appState = appState;
        }

        public override bool IsSatisfiedBy(IConnection candidate)
        {
            if (!_appState.UseCurrentUserRestrictions)
            {
                // With restrictions off, every connection passes.
                return true;
            }
            // When restrictions are on, an empty list of available companies rejects every
            // connection.
            return
                _appState.CompaniesAvailableForCurrentUser.Any(
                    c => c.Identifier == candidate.Company.Identifier);
        }
    }
}
