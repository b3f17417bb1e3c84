/*
 * Marks a tree node event as a selection or an update, numbered from 1.
 */
namespace LANBEREL.CalviNia.Module.Enums
{
    internal enum NavigationTreeSelectionMode
    {
        Select = 1,
        Update = 2,
    }
}
