/*
 * Callback shape for filling abonent registration data: the callee calls completeAction with the
 * data, or cancelAction.
 */
using System;
using LANBEREL.InfoServiceProxy.EDOServiceReference;

namespace LANBEREL.Edo.LogicLayer.ConnectionImport.Utility
{
    public delegate void FillAbonentRegistrationDataDelegate(
        Action<EdoAbonentRegistrationData> completeAction,
        Action cancelAction);
}
