/*
 * Prism event whose payload is the set of closable notice views to show.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Module.Events
{
    class ShowNoticesEvent : CompositePresentationEvent<IEnumerable<INotifyCanCloseView>>
    {
    }
}
