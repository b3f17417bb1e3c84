/*
 * Hands out, on every property read, a new company specification set bound to the shared
 * IApplicationDataState and a new pending-action specification set. Callers reach all
 * specifications through this class.
 */
using LANBEREL.Utility;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
    public class SpecificationsSets : ISpecificationsSets
    {
        protected IApplicationDataState _applicationDataState;


        public SpecificationsSets(IApplicationDataState applicationDataState)
        {
            _applicationDataState = applicationDataState;
        }


        public ICompanySpecificationsSet CompaniesSpecifications
        {
            get { return new CompanySpecificationsSet(_applicationDataState); }
        }


        public IPendingActionSpecificationsSet PendingActionSpecificationsSet
        {
            get { return new PendingActionSpecificationsSet(); }
        }
    }
}
