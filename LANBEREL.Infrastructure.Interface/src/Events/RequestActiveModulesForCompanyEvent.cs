/*
 * Prism composite event that carries a RequestActiveModulesForCompanyEventArgs payload to its
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestActiveModulesForCompanyEvent : CompositePresentationEvent<RequestActiveModulesForCompanyEventArgs>
    {
    }
}
