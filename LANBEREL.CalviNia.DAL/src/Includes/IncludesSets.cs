/*
 * Each read of DocumentIncludes creates a new DocumentIncludesSet.
 */
namespace LANBEREL.CalviNia.DAL.Includes
{
    class IncludesSets : IIncludesSets
    {
        public IDocumentIncludesSet DocumentIncludes
        {
            get { return new DocumentIncludesSet(); }
        }
    }
}
