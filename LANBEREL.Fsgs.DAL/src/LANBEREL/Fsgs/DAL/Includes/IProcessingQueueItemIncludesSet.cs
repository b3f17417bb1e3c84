/*
 * Holds the single include for queue items: LoadContent.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
	public interface IProcessingQueueItemIncludesSet
	{
		IInclude <IProcessingQueueItem> LoadContent { get; }
	}
}
