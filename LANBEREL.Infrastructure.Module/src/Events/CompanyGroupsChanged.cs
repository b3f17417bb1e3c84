/*
 * Prism event signalling a change of company groups, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Events
{
    class CompanyGroupsChanged : CompositePresentationEvent<object>
    {
    }
}
