/*
 * Entry point that hands out include sets for documents, document exchanges and processing queue
 * items, creating a new set on each property read.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Includes
{
	public class IncludesSets : IIncludesSets
	{
		#region IIncludesSets Members

		public IDocumentIncludesSet DocuemntIncludesSet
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

	class ProcessingQueueItemIncludesSet : IProcessingQueueItemIncludesSet
	{

		/// <summary>
		/// Processing queue items offer one include here, which loads their content through the
		/// generic IncludeContent.
		/// </summary>
		public IInclude<IProcessingQueueItem> LoadContent
		{
			get 
			{
				return new LANBEREL.Repository.DAL.Includes.IncludeContent<IProcessingQueueItem>();
			}
		}
	}
}
