/*
 * Adjusts the clarification notice for an outer organisation. The outgoing package goes from the
 * connection's abonent to the exchange's contracting party under a fixed Recipient role, with
 * NoteConfirm as the main document code.
 */
#region

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;

#endregion

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions {
    public class NotifyOuterClarificationAction : NotifyClarificationAction {
        protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder) {
            var from = _targetConn.AbonentIdentifier;
            var to = _targetExchange.TargetContractingParty.AbonentIdentifier;

            outputBuilder.SetupParticipants(ParticipantRole.Sender, from, ParticipantRole.Recipient, to);
            outputBuilder.SetupMainDocCode((byte)DocumentType.NoteConfirm);
        }
    }
}
