/*
 * Prism composite event that carries an UpdateAnalysisCompaniesAvaibleEventArg payload to its
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class UpdateAnalysisCompaniesAvaibleEvent : CompositePresentationEvent<UpdateAnalysisCompaniesAvaibleEventArg>
    {
    }
}
