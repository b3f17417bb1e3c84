using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Интерфейс предназначен для хранения <seealso cref="IInclude{TEntity}"/> для контрагентов
    /// </summary>
    public interface IContractorIncludesSet
    {
        /// <summary>
        /// Loads the contractor's licenses together with the contractor.
        /// </summary>
        IInclude<IContractingParty> IncludeLicenses { get; }
    }
}
