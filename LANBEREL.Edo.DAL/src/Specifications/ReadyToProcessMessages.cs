/*
 * Matches messages not yet marked processed. Error and cancellation flags are not consulted, so
 * IsProcessed alone decides.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class ReadyToProcessMessages : CompositeSpecification<IMessage>
	{
		#region ISpecification<IMessage> Members

		public override bool IsSatisfiedBy(IMessage candidate)
		{
			return !candidate.IsProcessed;
		}

		#endregion
	}
}
