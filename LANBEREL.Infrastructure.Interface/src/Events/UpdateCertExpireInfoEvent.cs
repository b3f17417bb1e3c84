/*
 * Prism event carrying an UpdateCertExpireInfoEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class UpdateCertExpireInfoEvent : CompositePresentationEvent<UpdateCertExpireInfoEventArg>
    {
    }
}
