/*
 * Groups IInclude values by the entity they are typed over: IIncludesSets exposes one set each for
 * IDocument, IDocumentExchange and IProcessingQueueItem. Only interfaces are declared here.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Includes
{
    public interface IIncludesSets
    {
        /// <summary>
        /// Набор Include для IDocument
        /// </summary>
        IDocumentIncludesSet DocuemntIncludesSet { get; } 

        /// <summary>
        /// Набор Include для IDocumentExchange
        /// </summary>
        IDocumentExchangeIncludesSet DocumentExchangeIncludesSet { get; }

        /// <summary>
        /// Набор Include для IProcessingQueueItem
        /// </summary>
        IProcessingQueueItemIncludesSet ProcessingQueueItemIncludesSet { get; } 
    }

    #region InterfaceDeclaration
    /// <summary>
    /// All four members are typed IInclude&lt;IDocument&gt;.
    /// </summary>
    public interface IDocumentIncludesSet
    {
        IInclude<IDocument> LoadContent { get; }
        IInclude<IDocument> LoadSignatures { get; }
        IInclude<IDocument> LoadConnection { get; }   
        IInclude<IDocument> LoadTransaction { get; }
    }
    public interface IDocumentExchangeIncludesSet
    {
        IInclude<IDocumentExchange> LoadTransactions { get; }
        IInclude<IDocumentExchange> LoadDocuments { get; }
    }
    public interface IProcessingQueueItemIncludesSet
    {
        /// <summary>
        /// Shares its name with IDocumentIncludesSet.LoadContent but is typed over
        /// IProcessingQueueItem, so the two are not interchangeable.
        /// </summary>
        IInclude<IProcessingQueueItem> LoadContent { get; }
    }
    #endregion
}
