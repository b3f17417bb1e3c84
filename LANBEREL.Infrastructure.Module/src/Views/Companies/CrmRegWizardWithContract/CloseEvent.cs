/*
 * A Prism event carrying a string, which Cancel publishes with the wizard's host region name.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    
    public class CloseEvent: CompositePresentationEvent<string>
    {}
}
