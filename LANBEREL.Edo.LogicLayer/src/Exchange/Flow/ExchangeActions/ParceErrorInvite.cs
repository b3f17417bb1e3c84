/*
 * After the base error handling, marks the contracting party's route for the current connection as
 * InviteRejected and saves the party.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System.Linq;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;

    public class ParceErrorInvite : ParceError
    {
        #region Class Methods (1)

            public override void Execute(ActionContext context)
        {
            base.Execute(context);
            // First throws if the party has no route with this connection identifier, because no
            // route is added here.
            _targetExchange.TargetContractingParty.Routes.First(r => r.ConnectionIdentifier == _targetConn.Identifier).State = ContractorRouteState.InviteRejected;
            _contractorRep.Save(_targetExchange.TargetContractingParty);
        }

        #endregion
    }

}
