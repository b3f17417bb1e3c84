/*
 * Prism composite event whose payload is a single string.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class ErrorEvent : CompositePresentationEvent<string>
    {
    }
}
