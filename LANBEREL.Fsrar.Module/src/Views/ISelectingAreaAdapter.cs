/*
 * Wraps an IActivityArea with a display name and a settable checked flag for selection.
 */
using LANBEREL.Fsrar.DAL.Entities;

namespace LANBEREL.Fsrar.Module.Views
{
    interface ISelectingAreaAdapter
    {
        string Name { get; }
        bool IsChecked { get; set; }
        IActivityArea AdaptedItem { get; }
    }
}
