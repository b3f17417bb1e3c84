/*
 * Hands out include sets. Each getter builds a new instance on every read, so callers never share
 * a set and can configure theirs independently.
 */
namespace LANBEREL.Tax.DAL.Includes
{
	public class IncludesSets : IIncludesSets
	{
		public IDocumentIncludesSet DocumentIncludes
		{
			get { return new DocumentIncludesSet(); }
		}

		public ITransferIncludesSet TransferIncludes
		{
			get { return new TransferIncludesSet(); }
		}

		public IMessageIncludesSet MessageIncludes
		{
			get { return new MessageIncludesSet(); }
		}

		public IConnectionIncludesSet ConnectionIncludesSet
		{
			get { return new ConnectionIncludesSet(); }
		}
	}
}
