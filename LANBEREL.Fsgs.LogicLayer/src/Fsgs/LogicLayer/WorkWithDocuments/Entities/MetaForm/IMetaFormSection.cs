/*
 * Describes one form section: its numeric code, name, and its columns and rows.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormSection
    {
        ulong Code { get; }
        string Name { get; }
        IMetaFormColumns Columns { get; }
        IMetaFormRows Rows { get; }
    }
}
