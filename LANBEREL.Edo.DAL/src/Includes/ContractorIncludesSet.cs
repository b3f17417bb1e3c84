/*
 * Contractor include factory; each IncludeLicenses read returns a new ContractorIncludeLicenses
 * instance, never a shared one.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class ContractorIncludesSet : IContractorIncludesSet
    {
        public IInclude<IContractingParty> IncludeLicenses
        {
            get { return new ContractorIncludeLicenses(); }
        }
    }
}
