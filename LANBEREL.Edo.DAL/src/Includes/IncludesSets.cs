using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Entry point for all include sets. Each property returns a new set per access, so sets carry
    /// no shared state between callers.
    /// </summary>
    public class IncludesSets : IIncludesSets
    {
        /// <summary>
        /// Set для работы с документами
        /// </summary>
        public IDocumentIncludesSet DocumentIncludesSet
        {
            get { return new DocumentIncludesSet(); }
        }

        /// <summary>
        /// Set для работы с сообщениями
        /// </summary>
        public IMessageIncludesSet MessageIncludesSet
        {
            get { return new MessageIncludesSet(); }
        }

        /// <summary>
        /// Set для работы с документооборотами
        /// </summary>
        public IDocumentExchangeIncludesSet DocExIncludesSet
        {
            get { return new DocumentExchangeIncludesSet(); }
        }

        /// <summary>
        /// Set для работы с контрагентами и группами контрагентов
        /// </summary>
        public IContractorIncludesSet ContractorIncludes
        {
            get { return new ContractorIncludesSet(); }
        }
    }
}
