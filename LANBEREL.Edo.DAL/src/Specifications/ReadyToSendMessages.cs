/*
 * Matches outgoing messages whose sending status is SendReady. Both conditions must hold, so an
 * incoming message with that status is excluded. The set pairs this filter with
 * CreatedInConnection.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ReadyToSendMessages : CompositeSpecification<IMessage>
    {
        public ReadyToSendMessages(  )
        {
        }


        #region ISpecification<IMessage> Members

        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.SendingStatus == MessageSendingStatus.SendReady && candidate.Direction == MessageDirection.Out;
        }

        #endregion
    }
}
