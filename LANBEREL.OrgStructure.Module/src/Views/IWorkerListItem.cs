/*
 * Minimal contract for a row in the workers list: only a Name.
 */
namespace LANBEREL.OrgStructure.Module.Views
{
    internal interface IWorkerListItem
    {
        string Name { get; }
    }
}
