/*
 * Implements IIncludesSets by creating a fresh connection or document include set on every
 * property read.
 */
namespace LANBEREL.Fsrar.DAL.Includes
{
    class IncludesSets : IIncludesSets
    {
        public IConnectionIncludesSet ConnectionIncludes
        {
            get { return new ConnectionIncludesSet(); }
        }

        public IDocumentIncludesSet DocumentIncludes
        {
            get { return new DocumentIncludesSet(); }
        }
    }
}
