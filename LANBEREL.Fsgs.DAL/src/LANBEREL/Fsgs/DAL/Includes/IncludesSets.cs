/*
 * Entry point for include sets for documents, exchanges and processing queue items; each property
 * read constructs a new set, so no state is kept between reads.
 */
namespace LANBEREL.Fsgs.DAL.Includes
{
    public class IncludesSets : IIncludesSets
    {
        #region IIncludesSets Members

        public IDocumentIncludesSet DocumentIncludesSet
        {
            get { return new DocumentIncludesSet(); }
        }

        public IDocumentExchangeIncludesSet DocumentExchangeIncludesSet
        {
            get { return new DocumentExchangeIncludesSet(); }
        }

        public IProcessingQueueItemIncludesSet ProcessingQueueItemIncludesSet
        {
            get { return new ProcessingQueueItemIncludesSet(); }
        }

        #endregion
    }
}
