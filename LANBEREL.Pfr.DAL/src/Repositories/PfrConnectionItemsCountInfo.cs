/*
 * Pairs a connection identifier with a 64-bit count of its queue items.
 */
using System;

namespace LANBEREL.Pfr.DAL.Repositories
{
	public class PfrConnectionItemsCountInfo
	{
		public Guid ConnectionIdentifier { get; set; }
		public Int64 QueueItemsCount { get; set; }
	}
}
