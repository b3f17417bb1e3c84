/*
 * Adjusts the commercial-invoice receipt notice for another organisation's invoice. The outgoing
 * package goes from the connection's abonent to the exchange's contracting party under a fixed
 * Recipient role, with NoteConfirm as the main document code; the rest comes from
 * NotifyReceiveCommercialInvoiceAction.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions {
    /// <summary>
    /// Отправка уведомления о факте получения СЧФ чужой организации
    /// </summary>
    public class NotifyReceiveOuterCommercialInvoiceAction : NotifyReceiveCommercialInvoiceAction {

        protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder) {
            var from = _targetConn.AbonentIdentifier;
            var to = _targetExchange.TargetContractingParty.AbonentIdentifier;

            outputBuilder.SetupParticipants(ParticipantRole.Sender, from, ParticipantRole.Recipient, to);
            outputBuilder.SetupMainDocCode((byte)DocumentType.NoteConfirm);
        }
    }
}
