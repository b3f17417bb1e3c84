/*
 * Two plain EventHandler events: one for confirmed changes, one requesting data actualization.
 */
using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Models
{
    public interface IConfirmChanges
    {
        event EventHandler ChangesConfirmedEvent;
        event EventHandler ActualizeDataRequestEvent;
    }
}
