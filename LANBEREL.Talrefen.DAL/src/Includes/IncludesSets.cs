/*
 * Returns a new DocumentIncludesSet on every read of DocumentIncludes.
 */
namespace LANBEREL.Talrefen.DAL.Includes
{
    class IncludesSets : IIncludesSets
    {
        public IDocumentIncludesSet DocumentIncludes
        {
            get { return new DocumentIncludesSet(); }
        }
    }
}
