/*
 * Describes a named dictionary with an id, a parent dictionary of the same type, and its entries.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormDictionary
    {
        string Name { get; }
        string Id { get; }
        IMetaFormDictionary Parent { get; }
        IDicElements Elements { get; }
    }
}
