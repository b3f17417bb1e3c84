using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.Module.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The online information service wizard moved to another step.
    /// </summary>
    public class IonWizardStateChangeEvent : CompositePresentationEvent<IonOnlineWizardsSteps>
    {
    }
}
