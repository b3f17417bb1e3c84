/*
 * Adds the target exchange counterparty's abonent identifier as the CUSTOMER_ID parameter when
 * notification form names are built.
 */
using System.Collections.Generic;
using LANBEREL.FormInfrastructure.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
  public abstract class NotifyAbonentAction : NotifyConfirmAction
  {
    protected override void AddCustomerIdTo(System.Collections.Generic.Dictionary<LANBEREL.FormInfrastructure.Enums.FormNameCreateParams, object> nameParams)
    {
      nameParams.Add(FormNameCreateParams.CUSTOMER_ID, _targetExchange.TargetContractingParty.AbonentIdentifier);
    }
  }
}
