/*
 * Groups include sets by entity; only document includes are exposed.
 */
namespace LANBEREL.Talrefen.DAL.Includes
{
    public interface IIncludesSets
    {
        IDocumentIncludesSet DocumentIncludes { get; }
    }
}
