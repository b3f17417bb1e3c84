/*
 * Matches messages that are processed, errored and not canceled. It differs from AllForProcessing
 * only by excluding canceled messages.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class RequireToReprocessMessages : CompositeSpecification<IMessage>
    {

        #region ISpecification<IMessage> Members

        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.IsProcessed && candidate.IsError && !candidate.IsCanceled;
        }

        #endregion
    }
}
