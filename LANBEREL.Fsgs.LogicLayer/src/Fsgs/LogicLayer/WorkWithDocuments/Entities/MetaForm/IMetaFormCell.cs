/*
 * Adds a Pr_Inp string to the default cell settings for one concrete cell.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormCell : IMetaFormDefaultCell
    {
        string Pr_Inp { get; }
    }
}
