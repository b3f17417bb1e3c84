namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System.Linq;
    using DAL.Enums;
    using Repository.ExchangeFlow.ExchangeActions;

    /// <summary>
    ///  Парсинг KontrAgent ответа на приглашение
    /// </summary>
    public class ParceAcceptInvite : ParceInvite
    {
        /// <summary>
        /// Выполняет пользовательскую логику. 
        /// </summary>
        /// <param name="context">Текущий контекст выполнения действия.</param>
        public override void Execute(ActionContext context)
        {
            // The base invite processing runs first, so the exchange, connection and contracting
            // party used below are already set.
            base.Execute(context);
            
            var route =
                this._targetExchange.TargetContractingParty.Routes.FirstOrDefault(
                    r => r.ConnectionIdentifier == this._targetConn.Identifier);

            // A missing route is created as working, and a stopped or waiting one starts working;
            // any other state is left unchanged.
            if (route == null)
            {
                this._targetExchange.TargetContractingParty.AddRoute(
                    this._targetConn.Identifier, ContractorRouteState.Active);
            }
            else if (route.State == ContractorRouteState.Остановлен)
            {
                route.State = ContractorRouteState.Active;
            }
            else if (route.State == ContractorRouteState.WaitingConfirm)
            {
                route.State = ContractorRouteState.Active;
            }

            // The contracting party is saved in every branch, including when no route changed.
            this._contractorRep.Save(this._targetExchange.TargetContractingParty);
        }
    }
}
