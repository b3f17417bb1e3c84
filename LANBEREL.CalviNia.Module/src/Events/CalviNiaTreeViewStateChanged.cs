/*
 * Public Prism event publishing a NavigationTreeNodes value; it adds no members.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.CalviNia.Repository.Enums;

namespace LANBEREL.CalviNia.Module.Events
{
    public class CalviNiaTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes>
    {
    }
}
