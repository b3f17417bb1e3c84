/*
 * Groups the connection and document include sets behind one entry point.
 */
namespace LANBEREL.Fsrar.DAL.Includes
{
    public interface IIncludesSets
    {
        IConnectionIncludesSet ConnectionIncludes { get; }

        IDocumentIncludesSet DocumentIncludes { get; }
    }
}
