/*
 * Matches messages whose direction is In. It carries no connection or state test and is combined
 * with other filters in the message specification set.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;
namespace LANBEREL.Edo.DAL.Specifications
{
    public class InputMessages : CompositeSpecification<IMessage>
    {
        #region ISpecification<IMessage> Members
        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.Direction == MessageDirection.In;
        }
        #endregion
    }
}
