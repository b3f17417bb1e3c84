using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Gives the contractor list the action that refreshes the caller after a contractor is taken.
    /// </summary>
    public class AddInfoFromContractorEvent : CompositePresentationEvent<Action>
    {
    }
}
