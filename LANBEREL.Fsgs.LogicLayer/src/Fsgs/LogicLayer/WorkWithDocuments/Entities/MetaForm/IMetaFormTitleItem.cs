/*
 * Describes one title field: its field key, its name and a dictionary reference.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormTitleItem
    {
        string Field { get; }
        string Name { get; }
        string Dic { get; }
    }
}
