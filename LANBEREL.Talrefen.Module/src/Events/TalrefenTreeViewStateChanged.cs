/*
 * Declares a Prism event whose payload is a navigation tree node value.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Talrefen.Repository.Enums;

namespace LANBEREL.Talrefen.Module.Events
{
    public class TalrefenTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes> { } 
}
