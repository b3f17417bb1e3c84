/*
 * Groups include sets by entity; only documents have one here.
 */
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Includes
{
    public interface IIncludesSets
    {
        IDocumentIncludesSet DocumentIncludes { get; }
    }
}
