/*
 * Prism composite event that carries a GoBackEventArgs payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class GoBackEvent : CompositePresentationEvent<GoBackEventArgs>
    {
    }

}
