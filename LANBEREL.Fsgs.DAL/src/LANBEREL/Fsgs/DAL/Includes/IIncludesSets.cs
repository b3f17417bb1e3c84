/*
 * One entry point, reached through IFsgsDalFacade.Includes, to the document, exchange and
 * queue-item include sets.
 */
namespace LANBEREL.Fsgs.DAL.Includes
{
    public interface IIncludesSets
    {
        IDocumentIncludesSet 			DocumentIncludesSet 			{ get; }
        IDocumentExchangeIncludesSet 	DocumentExchangeIncludesSet 	{ get; }
        IProcessingQueueItemIncludesSet ProcessingQueueItemIncludesSet	{ get; }
    }
}
