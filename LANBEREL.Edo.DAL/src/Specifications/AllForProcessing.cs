/*
 * Selects messages that are both marked processed and flagged as errored, so an errored message
 * that is still unprocessed does not match.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;
using LANBEREL.Edo.DAL.Enums;
namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllForProcessing : CompositeSpecification<IMessage>
    {
        #region ISpecification<IMessage> Members

        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.IsProcessed && candidate.IsError;
        }

        #endregion
    }
}
