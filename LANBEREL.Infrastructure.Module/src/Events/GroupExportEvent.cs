/*
 * Prism event named for group export, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Events
{
    internal class GroupExportEvent : CompositePresentationEvent<object>
    {
    }
}
