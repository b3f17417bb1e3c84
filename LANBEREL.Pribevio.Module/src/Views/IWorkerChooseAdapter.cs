/*
 * Wraps a short worker record as a selectable list row.
 */
using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IWorkerChooseAdapter
    {
        bool IsSelected { get; set; }

        IShortWorkerInfo AdaptedItem { get; }
    }
}
