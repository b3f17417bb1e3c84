namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Интерфейс предназначен для хранения <seealso cref="LANBEREL.UnitOfWork.IInclude{TEntity}"/>
    /// </summary>
    public interface IIncludesSets
    {
        /// <summary>
        /// Include for <seealso cref="LANBEREL.Edo.DAL.Entities.IDocument"/>
        /// </summary>
        IDocumentIncludesSet DocumentIncludesSet { get; }

        /// <summary>
        /// Include for <seealso cref="LANBEREL.Edo.DAL.Entities.IMessage" />
        /// </summary>
        IMessageIncludesSet MessageIncludesSet { get; }

        /// <summary>
        /// Include for <seealso cref="LANBEREL.Edo.DAL.Entities.IDocumentExchange"/>
        /// </summary>
        IDocumentExchangeIncludesSet DocExIncludesSet { get; }

        /// <summary>
        /// Include for <seealso cref="LANBEREL.Edo.DAL.Entities.IContractingParty"/>
        /// </summary>
        IContractorIncludesSet ContractorIncludes { get; }
    }
}
