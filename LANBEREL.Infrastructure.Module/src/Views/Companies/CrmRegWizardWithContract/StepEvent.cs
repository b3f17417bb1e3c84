/*
 * Prism event announcing which wizard step becomes active, carrying the shared WizardContext; each
 * step view model keeps the context only from its own step type.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Wizard;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class StepEvent : CompositePresentationEvent<StepEvent.Payload>
    {
        public struct Payload
        {
            public StepType Type;
            public WizardContext Context;

            public Payload(StepType type, WizardContext context)
            {
                Type = type;
                Context = context;
            }
        }
    }
}
