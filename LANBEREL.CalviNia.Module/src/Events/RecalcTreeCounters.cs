/*
 * Prism event whose payload is an ICompany; it declares no members.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Events
{
    internal class RecalcTreeCounters : CompositePresentationEvent<ICompany>
    {
    }
}
