using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Repository of contractors, queried with the contractor query parameters.
    /// </summary>
    public interface IContractingPartyRepository : IQueryObjectRepository<IContractingParty, IContractingPartyBuilder, QueryObjects.EdoContractorQueryParam>
    {
        /// <summary>
        /// Есть ли документооборот с контрагентом, даже если он архивный.
        /// </summary>
        /// <param name="contractingParty">Контрагент</param>
        /// <returns>True если есть обмен или false если еще не обменивались</returns>
        bool HasExchanges(IContractingParty contractingParty);
    }
}
